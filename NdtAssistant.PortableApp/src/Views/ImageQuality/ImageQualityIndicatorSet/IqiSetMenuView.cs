/*
 * Ties the IQI set menu view model to the shared menu page layout and adds nothing of its own.
 */
using BrariTia.NdtAssistant.PortableApp.Navigation;

namespace BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet
{
    public class IqiSetMenuView : MenuPage
    {
        public IqiSetMenuView(IqiSetMenuViewModel viewModel) : base(viewModel)
        {
        }
    }
}
