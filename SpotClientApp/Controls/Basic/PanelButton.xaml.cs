/*
 * Implements a reusable button whose visible content is any view placed inside it, with appearance
 * settings exposed as bindable properties. XAML child content goes to ContentPanel through the
 * ContentProperty attribute. Click subscriptions are forwarded to the inner ButtonControl element.
 * The properties store values through GetValue and SetValue so they can be targets of data
 * binding.
 */
using Xamarin.Forms;

namespace SpotClientApp.Controls.Basic
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [ContentProperty(nameof(ContentPanel))]
    public partial class PanelButton : ContentView
    {
        /// <summary>
        /// Handlers go straight onto ButtonControl, which exists only once InitializeComponent has
        /// run in the constructor, so subscribing earlier would fail.
        /// </summary>
        public event System.EventHandler Clicked
        {
            add { ButtonControl.Clicked += value; }
            remove { ButtonControl.Clicked -= value; }
        }

        /// <summary>
        /// All of these properties default to a two-way binding mode, so a bound source is updated
        /// when the control's value changes.
        /// </summary>
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled),
            typeof(bool),
            typeof(PanelButton),
            defaultValue: true,
            BindingMode.TwoWay
            );

        /// <summary>
        /// Default is a default-constructed Color rather than a named color.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor),
            typeof(Color),
            typeof(PanelButton),
            defaultValue: new Color(),
            BindingMode.TwoWay
            );

        /// <summary>
        /// Holds the background used while disabled.
        /// </summary>
        public static readonly BindableProperty BackgroundColorDisabledProperty = BindableProperty.Create(nameof(BackgroundColorDisabled),
            typeof(Color),
            typeof(PanelButton),
            defaultValue: new Color(),
            BindingMode.TwoWay
            );


        /// <summary>
        /// Default null means no command is attached until one is set or bound.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command),
            typeof(System.Windows.Input.ICommand),
            typeof(PanelButton),
            defaultValue: null,
            BindingMode.TwoWay
            );

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter),
            typeof(object),
            typeof(PanelButton),
            defaultValue: null,
            BindingMode.TwoWay
            );

        /// <summary>
        /// Target of the ContentProperty attribute, so a view written between the PanelButton tags
        /// in XAML lands here.
        /// </summary>
        public static readonly BindableProperty ContentPanelProperty =
            BindableProperty.Create(nameof(ContentPanel),
            typeof(View),
            typeof(PanelButton),
            defaultValue: null,
            BindingMode.TwoWay
            );

        /// <summary>
        /// Stored as a double; the default 0.0 gives square corners.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius),
            typeof(double),
            typeof(PanelButton),
            defaultValue: 0.0,
            BindingMode.TwoWay
            );

        /// <summary>
        /// Default is a zero Thickness on all four sides.
        /// </summary>
        public static readonly BindableProperty ButtonPaddingProperty =
            BindableProperty.Create(nameof(ButtonPadding),
            typeof(Thickness),
            typeof(Button),
            defaultValue: new Thickness(0.0, 0.0, 0.0, 0.0),
            BindingMode.TwoWay
            );

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor),
            typeof(Color),
            typeof(PanelButton),
            defaultValue: new Color(),
            BindingMode.TwoWay
            );

        /// <summary>
        /// Zero by default, so no border width is applied until one is set.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth),
            typeof(double),
            typeof(PanelButton),
            defaultValue: 0.0,
            BindingMode.TwoWay
            );


        /// <summary>
        /// This property and BackgroundColor carry no new modifier but still hide the VisualElement
        /// members of the same name, so code holding a base-typed reference reads and writes the
        /// inherited values instead of these.
        /// </summary>
        public bool IsEnabled
        {
            get => (bool)GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }

        public Color BackgroundColorDisabled
        {
            get => (Color)GetValue(BackgroundColorDisabledProperty);
            set => SetValue(BackgroundColorDisabledProperty, value);
        }

        public System.Windows.Input.ICommand Command
        {
            get => (System.Windows.Input.ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// The cast requires the stored value to be a View or null.
        /// </summary>
        public Xamarin.Forms.View ContentPanel
        {
            get => (View)GetValue(ContentPanelProperty);
            set => SetValue(ContentPanelProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Thickness ButtonPadding
        {
            get => (Thickness)GetValue(ButtonPaddingProperty);
            set => SetValue(ButtonPaddingProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        /// <summary>
        /// InitializeComponent builds the XAML-defined tree, including ButtonControl, before any
        /// member uses it.
        /// </summary>
        public PanelButton()
        {
            InitializeComponent();
        }
    }
}
