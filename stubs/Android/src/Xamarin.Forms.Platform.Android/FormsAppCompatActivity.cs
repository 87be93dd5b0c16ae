// Stand-in for Xamarin.Forms' Android platform: the activity that hosts a Forms application. Instead of
// Android's renderers it shows the application on the stand-in text screen (ConsoleScreen).
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AppCompatActivity
    {
        private Application? _application;
        private bool _stopped;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            _application = application;
            Application.SetCurrentApplication(application);
            application.SendStart();
        }

        protected internal override void OnStart()
        {
            base.OnStart();
            if (_stopped)
            {
                _stopped = false;
                _application?.SendResume();
            }
        }

        protected internal override void OnStop()
        {
            base.OnStop();
            _stopped = true;
            _application?.SendSleep();
        }

        public override void OnBackPressed()
        {
            if (!ConsoleScreen.SendBackButtonPressed())
            {
                base.OnBackPressed();
            }
        }
    }
}
