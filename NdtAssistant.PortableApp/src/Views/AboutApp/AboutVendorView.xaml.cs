/*
 * A view offering three ways to reach the vendor: dialing its phone number, composing an email to
 * it, and opening its homepage. Each action is a get-only command built once in the constructor,
 * for the XAML to bind to.
 */
using Plugin.Iconize;
using System;
using System.Windows.Input;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Collections.Generic;

namespace BrariTia.NdtAssistant.PortableApp.Views.AboutApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutVendorView : ContentView
    {
        private const string PHONE_NO = "+49 123 456 789 0";
        private const string EMAIL_ADDRESS = "info@vendor.example";
        /// <summary>
        /// Must stay an absolute, well-formed URI, because new Uri throws on a malformed or
        /// relative string when the homepage command runs.
        /// </summary>
        private const string HOMEPAGE_ADDRESS = "https://www.vendor.example";

        public AboutVendorView()
        {
            // The command parameter is ignored; the number always comes from the constant.
            this.CallCommand = new NotificationCommand(this, (object _) =>
            {
                try
                {
                    PhoneDialer.Open(PHONE_NO);
                }
                catch (Exception e) when (e is FeatureNotSupportedException || e is NotImplementedInReferenceAssemblyException)
                {
                }
            });

            // Mail and phone commands swallow FeatureNotSupportedException, so on devices without
            // a dialer or mail client the buttons do nothing; off a phone, Essentials' reference
            // assembly throws NotImplementedInReferenceAssemblyException, handled the same way.
            this.MailCommand = new AsyncCommand(async (object _) =>
            {
                try
                {
                    // Only the recipient is filled in, so subject and body start empty in the mail
                    // composer.
                    await Email.ComposeAsync(new EmailMessage { To = new List<string> { EMAIL_ADDRESS } });
                }
                catch (Exception e) when (e is FeatureNotSupportedException || e is NotImplementedInReferenceAssemblyException)
                {
                }
            });

            this.HomepageCommand = new NotificationCommand(this, (object _) =>
            {
                // The platform hands the URI to the device's default handler for web links.
                Device.OpenUri(new Uri(HOMEPAGE_ADDRESS));
            });

            // The commands are assigned before this call, so any binding resolved while the XAML
            // loads already finds them set.
            InitializeComponent();
        }

        public ICommand CallCommand { get; }

        public ICommand MailCommand { get; }

        public ICommand HomepageCommand { get; }
    }
}
