/*
 * Loads the theme's resource entries from its compiled XAML when the dictionary is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Styles.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAppTheme : ResourceDictionary
    {
        public MyAppTheme()
        {
            InitializeComponent();
        }
    }
}
