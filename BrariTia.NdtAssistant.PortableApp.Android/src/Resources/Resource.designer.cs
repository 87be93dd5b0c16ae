#pragma warning disable 1591
// Written to match the files under Resources/ (layout/, values/): the ids of the Resource class that
// Xamarin.Android's build makes from them. A resource added there needs its id added here.

namespace BrariTia.NdtAssistant.PortableApp.Android
{
    public partial class Resource
    {
        public partial class Id
        {
            // aapt resource value: 0x7F080001
            public const int sliding_tabs = 2131230721;

            // aapt resource value: 0x7F080002
            public const int toolbar = 2131230722;
        }

        public partial class Layout
        {
            // aapt resource value: 0x7F0B0001
            public const int Tabbar = 2131427329;

            // aapt resource value: 0x7F0B0002
            public const int Toolbar = 2131427330;
        }

        public partial class Style
        {
            // aapt resource value: 0x7F100001
            public const int BootsplashTheme = 2131755009;

            // aapt resource value: 0x7F100002
            public const int MainTheme = 2131755010;

            // aapt resource value: 0x7F100003
            public const int MainTheme_Base = 2131755011;
        }
    }
}
#pragma warning restore 1591
