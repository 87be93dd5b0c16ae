namespace BrariTia.NdtAssistant.ImageResources
{
    /// <summary>
    /// The app's images are embedded in this assembly as BrariTia.NdtAssistant.ImageResources.
    /// followed by their file name.
    /// </summary>
    public static class NdtAssistantImages
    {
        private const string AssemblyName = "NdtAssistant.ImageResources";

        internal static string ResourceNameOf(string fileName)
        {
            return $"{typeof(NdtAssistantImages).Namespace}.{fileName}";
        }

        /// <summary>
        /// The address of an embedded image, e.g. for an icon:
        /// "resource://BrariTia.NdtAssistant.ImageResources.DoseRate.svg?assembly=NdtAssistant.ImageResources".
        /// </summary>
        public static string ResourceUriOf(string fileName)
        {
            return $"resource://{ResourceNameOf(fileName)}?assembly={AssemblyName}";
        }
    }
}
