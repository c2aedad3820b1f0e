/*
 * Gives a calendar event's details view a back command. The command completes a shared
 * TaskCompletionSource with true, which tells whoever awaits that task that the view is done.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Spot.Common;
using Xamarin.Forms;

namespace SpotClientApp.Controls.Calendar
{
    public class EventDetailsViewModel : BindableBase
    {
        private readonly TaskCompletionSource<bool> _result;

        public ICommand BackCommand { get; }
        public EventItem Event { get; set; }

        public EventDetailsViewModel(EventItem eventItem, TaskCompletionSource<bool> result)
        {
            Event = eventItem;
            _result = result;
            BackCommand = new Command(OnBackCommand);
        }

        private void OnBackCommand(object obj)
        {
            HandleBackCommand();
        }

        public void HandleBackCommand()
        {
            // TrySetResult does not throw if the task is already complete, so a second back press
            // changes nothing.
            _result.TrySetResult(true);
        }
    }
}
