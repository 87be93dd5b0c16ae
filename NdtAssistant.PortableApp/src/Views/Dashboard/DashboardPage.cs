/*
 * Defines the dashboard page by handing its base page class a fixed identifier, the localized app
 * name as title, and a factory that creates the view.
 */
using System;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard
{
    public class DashboardPage : LazyPage<DashboardView>
    {
        public const string Id = "DashboardPage";

        /// <summary>
        /// The factory is passed on as is, and no view is created in this constructor.
        /// </summary>
        public DashboardPage(AppStrings strings, Func<DashboardView> viewFactory)
            : base(Id, strings.AppName, viewFactory)
        {
        }
    }
}
