// Stand-in for Xamarin.CommunityToolkit (Xamarin.CommunityToolkit.Helpers.PreserveToolkitAttribute): written from
// the real package's build files, not the real library.
using System;

namespace Xamarin.CommunityToolkit.Helpers
{
    /// <summary>
    /// Put on each project that uses the toolkit (build/PreserveXamarinCommunityToolkit.cs), so that the project's
    /// assembly refers to the toolkit and XamlC finds the toolkit's xmlns there.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class PreserveToolkitAttribute : Attribute
    {
    }
}
