/*
 * Holds the identifiers of the tools pinned to the dashboard. Defaults pin four entries, and Clone
 * copies them into a fresh list.
 */
using System;
using System.Collections.Generic;

namespace BrariTia.NdtAssistant.PortableApp.Configuration
{
  [Serializable]
  public class DashboardConfig : IConfigEntity, ICloneable, ISetDefaults
  {
    public virtual IList<string> PinnedTools { get; set; } = new List<string>();

    public void InitializeDefaults()
    {
      PinnedTools.Add("ImageDisplayPage");
      PinnedTools.Add("QuickCalculatorPage");
      PinnedTools.Add("IqiSetMenuPage");
      PinnedTools.Add("local://BrariTia.NdtAssistant.Wiki.Homepage.md");
    }

    public DashboardConfig Clone()
    {
      var clone = new DashboardConfig();

      // The new instance starts with an empty list, so the clone has exactly the same entries in
      // the same order.
      foreach (var pinnedTool in PinnedTools)
        clone.PinnedTools.Add(pinnedTool);

      return clone;
    }

    object ICloneable.Clone()
    {
      return Clone();
    }
  }
}
