using System;
using Android.App;
using Android.OS;
using Android.Widget;
using BrariTia.NdtAssistant.Foundation.UserInterface;

namespace BrariTia.NdtAssistant.PortableApp.Android.PlatformImplementations
{
    /// <summary>
    /// Shows the message as an Android toast. Android knows only two lengths, so anything up to
    /// two seconds is short and anything longer is long.
    /// </summary>
    public class ToastNotifier : IToastNotifier
    {
        public void Notify(string message, TimeSpan duration)
        {
            var length = duration <= TimeSpan.FromSeconds(2) ? ToastLength.Short : ToastLength.Long;

            // Toasts may only be shown from the main thread.
            new Handler(Looper.MainLooper).Post(() => Toast.MakeText(Application.Context, message, length).Show());
        }
    }
}
