/*
 * Completes the task a caller awaits when the user presses OK, letting the caller close the
 * location info popup. TrySetResult ignores presses after the first.
 */
using System.Threading.Tasks;
using Spot.Common;
using System.Windows.Input;
using Xamarin.Forms;

namespace SpotClientApp.ViewModels
{
    public class LocationInfoViewModel : BindableBase
    {
        private TaskCompletionSource<bool> _result;

        public ICommand OkCommand { get; set; }

        public LocationInfoViewModel(TaskCompletionSource<bool> result)
        {
            _result = result;
            OkCommand = new Command(OnOkCommand);
        }

        private void OnOkCommand(object parameter)
        {
            _result.TrySetResult(true);   
        }

    }
}
