/*
 * Builds a view model from the app's shared service, its token, a graph API client, an application
 * wrapper and the registered analytics service, binds the page to it, and fills it through
 * Populate when the Appearing handler runs.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SpotClientApp.ViewModels;
using SpotClientApp.Wrappers;
using SpotGraph;
using SpotClientApp.Analytics;

namespace SpotClientApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectedPage : ContentPage
    {
        ConnectedViewModel viewModel;

        public ConnectedPage()
        {
            BindingContext = viewModel = new ConnectedViewModel(
                App.Service,
                new GraphAPI(),
                new ApplicationWrapper(),
                App.Service.Token,
                DependencyService.Get<IAnalytics>());

            InitializeComponent();
            // Must follow InitializeComponent, which creates the XAML-named laterToday element
            // this call sets a template on.
            BindableLayout.SetItemTemplate(laterToday, CreateEventCardTemplate());
        }

        /// <summary>
        /// Event handlers must return void, so nothing waits for Populate to finish.
        /// </summary>
        private async void ContentPage_Appearing(object sender, EventArgs e)
        {
            await this.viewModel.Populate();
        }
    }
}
