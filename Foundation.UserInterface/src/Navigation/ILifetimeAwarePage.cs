namespace BrariTia.NdtAssistant.Foundation.UserInterface.Navigation
{
    /// <summary>
    /// A page whose view is released when it is closed.
    /// </summary>
    public interface ILifetimeAwarePage
    {
        void EndLifetime();
    }
}
