/*
 * Shows an event's details in a popup page. Its view model is built from the event and a
 * TaskCompletionSource the caller awaits. Attendees are drawn by a template built in code: each
 * row shows a circular picture beside name and mail labels. Spacing and font sizes go through
 * converters looked up in the page resources, then the application resources. Back-button handling
 * is handed to the view model.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using SpotClientApp.Controls.Basic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventDetails : PopupPage
    {
        private EventDetailsViewModel ViewModel;

        /// <summary>
        /// Null after the parameterless constructor, which never assigns ViewModel.
        /// </summary>
        public EventItem EventItem => ViewModel?.Event;

        /// <summary>
        /// Skips InitializeComponent, so no attendees layout, template or binding context is set
        /// up.
        /// </summary>
        public EventDetails()
        {
        }

        public EventDetails(EventItem eventItem, TaskCompletionSource<bool> result)
        {
            InitializeComponent();
            // The template is given as a factory, so LoadAttendeeTemplate builds a fresh row for
            // each attendee item.
            BindableLayout.SetItemTemplate(attendees, new DataTemplate(LoadAttendeeTemplate));

            ViewModel = new EventDetailsViewModel(eventItem, result);
            this.BindingContext = ViewModel;
        }

        protected override bool OnBackButtonPressed()
        {
            ViewModel.HandleBackCommand();
            // Returning true stops the default back handling, leaving any closing to the view
            // model.
            return true;
        }

        private object LoadAttendeeTemplate ()
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            // Path "." with source "12" feeds the constant string "12" to the converter, so
            // spacing comes from that constant and not from the attendee.
            row.SetBinding (StackLayout.SpacingProperty,
                new Binding (".", converter: (IValueConverter)FindResource ("WidthConverter"), source: "12"));

            var picture = new CircleImage { VerticalOptions = LayoutOptions.Center };
            // Source, Name and Mail are read from the attendee item bound to this row.
            picture.SetBinding (CircleImage.SourceProperty, "Source");
            row.Children.Add (picture);

            var texts = new StackLayout
            {
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Center
            };

            var nameLabel = new Label ();
            nameLabel.SetDynamicResource (Label.FontFamilyProperty, "Muli-ExtraBold");
            nameLabel.SetBinding (Label.FontSizeProperty,
                new Binding (".", converter: (IValueConverter)FindResource ("FontSizeConverter"), source: "16"));
            nameLabel.SetBinding (Label.TextProperty, "Name");
            nameLabel.SetDynamicResource (Label.TextColorProperty, "dark");
            texts.Children.Add (nameLabel);

            var mailLabel = new Label ();
            mailLabel.SetDynamicResource (Label.FontFamilyProperty, "Muli-Regular");
            mailLabel.SetBinding (Label.FontSizeProperty,
                new Binding (".", converter: (IValueConverter)FindResource ("FontSizeConverter"), source: "14"));
            mailLabel.SetBinding (Label.TextProperty, "Mail");
            mailLabel.SetDynamicResource (Label.TextColorProperty, "dark");
            texts.Children.Add (mailLabel);

            row.Children.Add (texts);
            return row;
        }

        /// <summary>
        /// When the key is in neither dictionary, this returns null and the binding gets no
        /// converter.
        /// </summary>
        private object FindResource (string key)
        {
            if (Resources != null && Resources.TryGetValue (key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue (key, out value))
                return value;
            return null;
        }
    }
}
