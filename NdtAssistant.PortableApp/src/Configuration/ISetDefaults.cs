/*
 * Lets a configuration type fill in its own default values.
 */
namespace BrariTia.NdtAssistant.PortableApp.Configuration
{
  public interface ISetDefaults
  {
    void InitializeDefaults();
  }
}
