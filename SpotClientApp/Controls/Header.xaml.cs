/*
 * A header bar control that forwards its bindable values into the named child elements of its XAML
 * layout (a headshot image, a title label and a disconnect button) as each value changes. Changes
 * arrive through OnPropertyChanged, which copies the new value to the matching child. Settings is
 * not copied anywhere; it is read only when the tap handler fires. On every size allocation,
 * CheckOverFlow may shrink the title font, and the header stays transparent until a later
 * allocation finds no overflow.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace SpotClientApp.Controls
{
    public partial class Header : StackLayout
    {
        public static readonly BindableProperty HeadshotProperty =
         BindableProperty.Create("Headshot", typeof(Headshot), typeof(Header), null, BindingMode.OneWay);


        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(Header), default(string), BindingMode.OneWay);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(double), typeof(Header), 0.0, BindingMode.OneWay);

        public static readonly BindableProperty DisconnectProperty =
            BindableProperty.Create("Disconnect", typeof(ICommand), typeof(Header), default(ICommand), BindingMode.OneWay);

        public static readonly BindableProperty SettingsProperty =
            BindableProperty.Create("Settings", typeof(ICommand), typeof(Header), default(ICommand), BindingMode.OneWay);


        public Header()
        {
            // This builds the XAML children before any property is set, because OnPropertyChanged
            // writes directly into those fields.
            InitializeComponent();
        }

        public Headshot Headshot
        {
            get => (Headshot)GetValue(HeadshotProperty);
            set => SetValue(HeadshotProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public ICommand Disconnect
        {
            get => (ICommand)GetValue(DisconnectProperty);
            set => SetValue(DisconnectProperty, value);
        }

        public ICommand Settings
        {
            get => (ICommand)GetValue(SettingsProperty);
            set => SetValue(SettingsProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == HeadshotProperty.PropertyName)
            {
                // Only the first headshot source is copied, so later Headshot values do not
                // replace an image that is already shown.
                if (headshot.Source is null)
                    headshot.Source = this.Headshot.Source;
            }
            else if (propertyName == TitleProperty.PropertyName)
            {
                title.Text = Title;
            }
            else if (propertyName == DisconnectProperty.PropertyName)
            {
                // The command goes to the button's first gesture recognizer, and only if that
                // recognizer is a TapGestureRecognizer.
                var tapGestureRecognizer = btnDisconnect.GestureRecognizers[0] as TapGestureRecognizer;
                if (!(tapGestureRecognizer is null))
                    tapGestureRecognizer.Command = Disconnect;
                // The button becomes visible on any change to Disconnect, whether or not a command
                // was attached.
                btnDisconnect.IsVisible = true;
            }
            else if (propertyName == FontSizeProperty.PropertyName)
            {
                title.FontSize = FontSize;
            }
        }

        public bool CheckOverFlow()
        {
            // This treats the label as overflowing when its inner height exceeds two font sizes.
            // For example, a height of 130 with padding of 5 and 5 leaves 120, and 120 / (40 * 2)
            // = 1.5, which is greater than 1. The shrinking stops at the scaled size for "30".
            if (((title.Height - title.Padding.Top - title.Padding.Bottom) / (title.FontSize * 2)) > 1 && title.FontSize > Converters.DesignRefSizes.ScaleFont("30"))
            {
                // Each call shrinks the font by 10%, for example from 40 to 36.
                title.FontSize = title.FontSize * 0.9;
                return true;
            }

            return false;
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (CheckOverFlow())
            {
                Opacity = 0;
            }
            else
            {
                Opacity = 1;
            }
        }



        void OnTapGestureRecognizerTapped(object sender, System.EventArgs args)
        {
            // Settings is read at tap time, and the tapped element is passed as the command
            // parameter.
            Settings?.Execute(sender);
        }
    }
}
