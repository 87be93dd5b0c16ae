/*
 * A Material card whose view model, when assigned through the bindable property, is asked to
 * refresh its news story.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsFeedCard : XF.Material.Forms.UI.MaterialCard
    {
        public NewsFeedCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The change callback refreshes only the new model; a null value skips the call, and the
        /// old model is left alone.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create("ViewModel", typeof(NewsFeedViewModel), typeof(NewsFeedCard), null, BindingMode.OneWay, null, (instance, oldValue, newValue) =>
        {
            (newValue as NewsFeedViewModel)?.RefreshNewsStory();
        }, null, null, null);
        public NewsFeedViewModel ViewModel
        {
            set { SetValue(ViewModelProperty, value); }
            get { return (NewsFeedViewModel)GetValue(ViewModelProperty); }
        }
    }
}
