/*
 * Builds the button's content from an Image and a Label placed side by side in a horizontal
 * StackLayout. That stack becomes the PanelButton's content panel. Every bindable property made
 * through Create calls Refresh when it changes, and so does a change of IsEnabled through
 * OnPropertyChanged. Refresh is therefore the one place where property values are copied onto the
 * child views.
 */
using Xamarin.Forms;

namespace SpotClientApp.Controls.Basic
{
    /// <summary>
    /// A PanelButton whose content is an image beside a text. While IsEnabled is false the
    /// disabled image and text colour show, where they are given.
    /// </summary>
    public class Button : PanelButton
    {
        /// <summary>
        /// Each property here is registered through Create below, which wires Refresh as its change
        /// callback. A property registered with BindableProperty.Create directly would not update
        /// the content.
        /// </summary>
        public static readonly BindableProperty TextProperty = Create(nameof(Text), typeof(string), null);
        public static readonly BindableProperty ImageProperty = Create(nameof(Image), typeof(ImageSource), null);
        public static readonly BindableProperty ImageDisabledProperty = Create(nameof(ImageDisabled), typeof(ImageSource), null);
        /// <summary>
        /// -1 matches the child views' own defaults for size requests, font size and MaxLines, so
        /// an unset value leaves them at their natural size.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty = Create(nameof(ImageHeight), typeof(double), -1.0);
        public static readonly BindableProperty ImageWidthProperty = Create(nameof(ImageWidth), typeof(double), -1.0);
        public static readonly BindableProperty TextColorProperty = Create(nameof(TextColor), typeof(Color), Color.Default);
        public static readonly BindableProperty TextColorDisabledProperty = Create(nameof(TextColorDisabled), typeof(Color), Color.Default);
        public static readonly BindableProperty SpacingProperty = Create(nameof(Spacing), typeof(double), 6.0);
        public static readonly BindableProperty AlignContentProperty = Create(nameof(AlignContent), typeof(LayoutOptions), LayoutOptions.Start);
        public static readonly BindableProperty FontFamilyProperty = Create(nameof(FontFamily), typeof(string), null);
        public static readonly BindableProperty FontSizeProperty = Create(nameof(FontSize), typeof(double), -1.0);
        public static readonly BindableProperty MaxOverflowLinesProperty = Create(nameof(MaxOverflowLines), typeof(int), -1);

        /// <summary>
        /// The three child views are created once and never replaced; Refresh changes only their
        /// properties.
        /// </summary>
        private readonly Image _image = new Image { VerticalOptions = LayoutOptions.Center };
        private readonly Label _label = new Label { VerticalTextAlignment = TextAlignment.Center, LineBreakMode = LineBreakMode.TailTruncation };
        private readonly StackLayout _content = new StackLayout { Orientation = StackOrientation.Horizontal };

        public Button()
        {
            _content.Children.Add(_image);
            _content.Children.Add(_label);
            ContentPanel = _content;
            // Property-changed callbacks fire only on a change, never for default values, so this
            // call is what applies the defaults.
            Refresh();
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ImageSource Image { get => (ImageSource)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
        public ImageSource ImageDisabled { get => (ImageSource)GetValue(ImageDisabledProperty); set => SetValue(ImageDisabledProperty, value); }
        public double ImageHeight { get => (double)GetValue(ImageHeightProperty); set => SetValue(ImageHeightProperty, value); }
        public double ImageWidth { get => (double)GetValue(ImageWidthProperty); set => SetValue(ImageWidthProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color TextColorDisabled { get => (Color)GetValue(TextColorDisabledProperty); set => SetValue(TextColorDisabledProperty, value); }
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
        public LayoutOptions AlignContent { get => (LayoutOptions)GetValue(AlignContentProperty); set => SetValue(AlignContentProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public int MaxOverflowLines { get => (int)GetValue(MaxOverflowLinesProperty); set => SetValue(MaxOverflowLinesProperty, value); }

        /// <summary>
        /// The callback ignores the old and new values and redraws the whole content from the
        /// current properties.
        /// </summary>
        private static BindableProperty Create(string name, System.Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(Button), defaultValue, propertyChanged: (button, oldValue, newValue) => ((Button)button).Refresh());

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // IsEnabled belongs to VisualElement and is not made through Create, so its changes
            // reach Refresh only through this override.
            if (propertyName == IsEnabledProperty.PropertyName)
                Refresh();
        }

        private void Refresh()
        {
            // For example, when IsEnabled is false and ImageDisabled is null, Image shows, so a
            // button without a disabled image keeps its normal one.
            _image.Source = IsEnabled || ImageDisabled == null ? Image : ImageDisabled;
            // Hiding an image that has no source keeps the StackLayout's Spacing from leaving a
            // gap before the label, because the stack skips invisible children.
            _image.IsVisible = _image.Source != null;
            _image.HeightRequest = ImageHeight;
            _image.WidthRequest = ImageWidth;
            _label.Text = Text;
            // A TextColorDisabled left at Color.Default counts as not given, so disabled text
            // keeps TextColor.
            _label.TextColor = IsEnabled || TextColorDisabled.IsDefault ? TextColor : TextColorDisabled;
            _label.FontFamily = FontFamily;
            _label.FontSize = FontSize;
            _label.MaxLines = MaxOverflowLines;
            _content.Spacing = Spacing;
            _content.HorizontalOptions = AlignContent;
        }
    }
}
