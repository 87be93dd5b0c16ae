/*
 * Exposes one material's thickness-to-voltage rows, which implementers must keep in ascending
 * thickness order.
 */
using System.Collections.Generic;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Impl.Tables
{
    internal interface ITubeVoltageStandard
    {
        IReadOnlyList<ThicknessVoltageValuePair> MaximumVoltages { get; }
    }
}
