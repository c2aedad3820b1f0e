/*
 * Makes a Label behave as a link: Text is mirrored into the span field, and a tap runs the bound
 * Tapped command with the current text.
 */
namespace SpotClientApp.Controls
{
    using System.Windows.Input;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class HyperlinkButton : Label
    {
        public static readonly BindableProperty TappedProperty = BindableProperty.Create(nameof(Tapped), typeof(ICommand), typeof(HyperlinkButton), null, BindingMode.OneWay);

        public ICommand Tapped
        {
            get => (ICommand)GetValue(TappedProperty);
            set => SetValue(TappedProperty, value);
        }
 
        /// <summary>
        /// Redeclares Text, so the value goes to the span instead of the label's own text; the
        /// callback runs only on change.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(HyperlinkButton), string.Empty, BindingMode.OneWay, propertyChanged: (button, oldValue, newValue) => ((HyperlinkButton)button).span.Text = (string)newValue);

        public string Text 
        { 
            get => (string)GetValue(TextProperty);
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public HyperlinkButton()
        {
            InitializeComponent();

            // Nothing runs on tap if no command is bound.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) => 
            {              
                // The command receives the current Text as its parameter.
                Tapped?.Execute(Text);
            };
            GestureRecognizers.Add(tapGestureRecognizer);        
        }
    }
}
