/*
 * Time units that TimeValue maps onto TimeSpan, from milliseconds to days, each tagged with a
 * display symbol.
 */
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public enum TimeUnit
    {
        [InvariantEnumMember("ms")] MilliSecond,
        [InvariantEnumMember("s")] Second,
        [InvariantEnumMember("min")] Minute,
        [InvariantEnumMember("h")] Hour,
        [InvariantEnumMember("d")] Day
    }
}
