// Stand-in for the Android host: android.os.Bundle (saved instance state; the host never restores one).
#nullable disable

namespace Android.OS
{
    public class Bundle
    {
    }
}
