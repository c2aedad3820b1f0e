/*
 * Wraps an inner image declared in the XAML behind a bindable Source property, and copies each new
 * Source value onto that image when it changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls.Basic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CircleImage : ContentView
    {
        /// <summary>
        /// Registered with no default value, so the inner image shows nothing until Source is set
        /// or bound.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(ImageSource), typeof(CircleImage));

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public CircleImage()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only Source changes are forwarded. The base call above runs first so that bindings
            // still get notified of every property change.
            if (propertyName == SourceProperty.PropertyName)
            {
                image.Source = Source;
            }
        }
    }
}
