/*
 * Builds a DevicesViewModel from the app's shared service and token, binds it to the page, and
 * passes the app's "OnResumeEvent" message to the view model only while the page is on screen.
 */
using SpotClient;
using SpotClientApp.ViewModels;
using SpotClientApp.Views;
using SpotClientLib;
using SpotGraph;
using System;
using Shiny.Beacons;
using Shiny;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp
{
    public partial class DevicesPage : ContentPage
    {
        DevicesViewModel viewModel;

        public DevicesPage()
        {
            InitializeComponent();

            // App.Service must already be set, since its Token is read here.
            viewModel = new DevicesViewModel(App.Service, new GraphAPI(), App.Service.Token);
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe<App>(this, "OnResumeEvent", (app) =>
            {
                viewModel.OnResume();
            });        
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Pairs with the subscription in OnAppearing, so a hidden page ignores resume
            // messages.
            MessagingCenter.Unsubscribe<App>(this, "OnResumeEvent");
        }
    }
}
