/*
 * Factory methods for the five presets shared by every material table. Each one fixes a tube
 * voltage in kV and two text values, and takes only the thickness threshold in millimeters from
 * the caller, so all materials give the same settings at a given voltage.
 */
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    static class DefaultValues
    {
        /// <summary>
        /// The thickness is not checked here. The table classes supply rising values so that the
        /// selector's scan works.
        /// </summary>
        public static ThicknessToCtValues Ct90Kv(double thicknessInMilliMeters)
        {
            return new ThicknessToCtValues(
                thicknessInMilliMeters, 90,
                "100 µm CsI", "0.25 mm Cu");
        }

        public static ThicknessToCtValues Ct160Kv(double thicknessInMilliMeters)
        {
            return new ThicknessToCtValues(
                thicknessInMilliMeters, 160,
                "150 µm CsI", "0.5 mm Cu");
        }

        public static ThicknessToCtValues Ct225Kv(double thicknessInMilliMeters)
        {
            return new ThicknessToCtValues(
                thicknessInMilliMeters, 225,
                "200 µm CsI", "2.0 mm Cu");
        }

        /// <summary>
        /// From this preset on, the text values name GOS and Pb instead of CsI and Cu.
        /// </summary>
        public static ThicknessToCtValues Ct300Kv(double thicknessInMilliMeters)
        {
            return new ThicknessToCtValues(
                thicknessInMilliMeters, 300,
                "300 µm GOS", "1.0 mm Pb");
        }

        public static ThicknessToCtValues Ct450Kv(double thicknessInMilliMeters)
        {
            return new ThicknessToCtValues(
                thicknessInMilliMeters, 450,
                "100 µm GOS", "3.0 mm Pb");
        }
    }
}
