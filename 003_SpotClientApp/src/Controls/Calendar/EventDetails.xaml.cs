using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventDetails : PopupPage
    {
        private EventDetailsViewModel ViewModel;

        public EventItem EventItem => ViewModel?.Event;

        /// <summary>
        /// This constructor skips InitializeComponent and leaves ViewModel null, so EventItem
        /// returns null.
        /// </summary>
        public EventDetails()
        {
        }

        public EventDetails(EventItem eventItem, TaskCompletionSource<bool> result)
        {
            InitializeComponent();

            ViewModel = new EventDetailsViewModel(eventItem, result);
            this.BindingContext = ViewModel;
        }

        protected override bool OnBackButtonPressed()
        {
            ViewModel.HandleBackCommand();
            // Returning true stops the platform from closing the popup itself; closing is left to
            // the view model.
            return true;
        }
    }
}
