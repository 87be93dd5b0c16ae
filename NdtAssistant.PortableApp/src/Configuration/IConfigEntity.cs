using System;

namespace BrariTia.NdtAssistant.PortableApp.Configuration
{
  /// <summary>
  /// A config kept by ConfigStore; it hands out a copy of what it read, so entities clone themselves.
  /// </summary>
  public interface IConfigEntity : ICloneable
  {
  }
}
