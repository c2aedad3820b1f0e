/*
 * Popup page that hands the caller's TaskCompletionSource to its view model and, after each size
 * allocation, shrinks the title font by ten percent if the title spans more than three lines.
 */
using Rg.Plugins.Popup.Pages;
using SpotClientApp.ViewModels;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationInfo : PopupPage
    {
        private const int MAX_LINES = 3;

        public LocationInfo(TaskCompletionSource<bool> result)
        {
            InitializeComponent();

            BindingContext = new LocationInfoViewModel(result);
        }

        public void CheckOverFlow()
        {
            // Lines are estimated as inner height over 1.5 × font size, e.g. (100 − 10) / (20 ×
            // 1.5) = 3, which is not shrunk.
            var height = (MainTitle.Height - MainTitle.Padding.Top - MainTitle.Padding.Bottom) / (MainTitle.FontSize * 1.5);
            if (height > MAX_LINES)
            {
                MainTitle.FontSize *= 0.9;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Called after the base sizing so MainTitle holds its current measured height.
            CheckOverFlow();
        }
    }
}
