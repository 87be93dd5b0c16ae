namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// Path is only meaningful when Success is true.
    /// </summary>
    public class OpenFileResult
    {
        public bool Success { get; set; }

        public string Path { get; set; } = string.Empty;
    }
}
