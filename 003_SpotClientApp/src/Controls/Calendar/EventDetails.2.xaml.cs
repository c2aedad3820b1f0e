using Serilog;
using SkiaSharp;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventDetails : Rg.Plugins.Popup.Pages.PopupPage { }
}
