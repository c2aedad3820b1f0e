/*
 * Start screen that binds to a StartingViewModel and replaces the app's main page with a
 * SplashPage when the view model raises LogingIn. After each layout pass it shrinks the title font
 * if the title spills past two lines.
 */
using Serilog;
using SpotClientApp.Services;
using SpotClientApp.ViewModels;
using SpotClientApp.Views;
using System;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartingPage : ContentPage
    {
        private const int MAX_LINES = 2;

        StartingViewModel viewModel = new StartingViewModel();

        public StartingPage()
        {
            InitializeComponent();
            BindingContext = viewModel;
            viewModel.LogingIn += ViewModel_LogingIn;

            ((App)Application.Current).AskForBackgroundNetwork?.Invoke(this, null);

            if (string.Equals(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "fr") ||
                        string.Equals(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "de"))
            {
                HelpAndPolicyContainer.Orientation = StackOrientation.Vertical;
                NeedHelp.HorizontalOptions = LayoutOptions.Center;
                PrivacyPolicy.HorizontalOptions = LayoutOptions.Center;
                Divider.IsVisible = false;
            }
        }

        private void ViewModel_LogingIn(object sender, EventArgs e)
        {
            Application.Current.MainPage = new SplashPage();
        }

        public void CheckOverFlow()
        {
            var heightWithPadding = StartTitle.Height - (StartTitle.Padding.Top + StartTitle.Padding.Bottom);
            // Assumes each rendered line is 1.5 times the font size tall.
            var heightOfTextLine = StartTitle.FontSize * 1.5;

            // Example: height 100 with 10 total padding and font 20 gives 90 / 30 = 3 lines, so
            // the font drops to 18.
            var lines = heightWithPadding / heightOfTextLine;
            if (lines > MAX_LINES)
            {
                // Each call shrinks the font by 10%, so later size allocations can shrink it
                // again.
                StartTitle.FontSize = StartTitle.FontSize * 0.9;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Runs after the base call so StartTitle.Height reflects the new layout.
            CheckOverFlow();
        }
    }
}
