/*
 * Holds the app version as a fixed, read-only string.
 */
namespace BrariTia.NdtAssistant.PortableApp
{
    public class VersionInfo
    {
        public string Version { get; } = "2.1.0";
    }
}
