/*
 * Code-behind for a XAML control whose markup is compiled at build time and built when
 * constructed.
 */
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectWithQR
    {
        public ConnectWithQR()
        {
            InitializeComponent();
        }
    }
}
