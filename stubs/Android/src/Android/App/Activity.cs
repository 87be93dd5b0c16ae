// Stand-in for the Android host: android.app.Activity and its life cycle, driven by ActivityThread.
#nullable disable
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        public Intent Intent { get; set; } = new Intent(Intent.ActionMain);

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// These life-cycle callbacks are empty, so a subclass that skips the base call goes
        /// unnoticed here, unlike Android, which throws SuperNotCalledException.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnStart()
        {
        }

        protected internal virtual void OnResume()
        {
        }

        protected internal virtual void OnPause()
        {
        }

        protected internal virtual void OnStop()
        {
        }

        protected internal virtual void OnDestroy()
        {
        }

        /// <summary>The back key; by default it finishes the activity.</summary>
        public virtual void OnBackPressed() => Finish();

        public virtual void OnTrimMemory([Android.Runtime.GeneratedEnum] TrimMemory level)
        {
        }

        public virtual void Finish()
        {
            if (!IsFinishing)
            {
                IsFinishing = true;
                Looper.MainLooper.Post(() => ActivityThread.Finish(this));
            }
        }
    }
}
