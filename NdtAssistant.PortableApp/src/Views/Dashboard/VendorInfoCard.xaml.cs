/*
 * Defines a Material card with a bindable ViewModel property that holds a VendorInfoCardViewModel.
 * That view model has one command, which pushes navigation to "AboutVendorPage".
 */
using System.Windows.Input;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using XF.Material.Forms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VendorInfoCard : MaterialCard
{
    /// <summary>
    /// Backing store for ViewModel, so the card's view model can be set through data binding. It
    /// has no default value and no change callback.
    /// </summary>
    public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(
        nameof(ViewModel),
        typeof(VendorInfoCardViewModel),
        typeof(VendorInfoCard));

    public VendorInfoCard()
    {
        InitializeComponent();
    }

    public VendorInfoCardViewModel ViewModel
    {
        get => (VendorInfoCardViewModel)GetValue(ViewModelProperty);
        set => SetValue(ViewModelProperty, value);
    }
}

public class VendorInfoCardViewModel
{
    private readonly INavigationHandler _navigation;

    public VendorInfoCardViewModel(INavigationHandler navigation)
    {
        _navigation = navigation;
        // The command parameter is ignored.
        OpenVendorInfoCommand = new AsyncCommand(_ => _navigation.PushAsync("AboutVendorPage"));
    }

    public ICommand OpenVendorInfoCommand { get; }
}
