// Stand-in for Xamarin.CommunityToolkit's build/PreserveXamarinCommunityToolkit.cs, compiled into each project that
// uses the toolkit (see Xamarin.CommunityToolkit.targets).
using Xamarin.CommunityToolkit.Helpers;

[assembly: PreserveToolkit]
