/*
 * Hooks a view's event by name through reflection when the behavior is attached, and unhooks it
 * when detached. The handler is a delegate of the event's own handler type, built around the
 * private OnEvent method. OnEvent forwards the event's args to Command.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace SpotClientApp
{
    /// <summary>
    /// Runs Command when the view it is attached to raises the event named by EventName, with the
    /// event's args as the parameter.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        /// <summary>
        /// _event and _handler are kept from attach so that the same delegate can be removed at
        /// detach. One instance holds one pair, so attaching it to a second view overwrites them.
        /// </summary>
        private EventInfo _event;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);
            // EventName must be set before attaching. If the view's type has no event of that
            // name, _event is null and the next line throws.
            _event = view.GetType().GetRuntimeEvent(EventName);
            // CreateDelegate accepts OnEvent for handler types whose args derive from EventArgs.
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
                GetType().GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(view, _handler);
        }

        protected override void OnDetachingFrom(View view)
        {
            _event.RemoveEventHandler(view, _handler);
            base.OnDetachingFrom(view);
        }

        private void OnEvent(object sender, EventArgs args)
        {
            // Command is read when the event fires, so a binding changed after attach still
            // applies. A null Command, or CanExecute returning false, skips the call.
            if (Command?.CanExecute(args) == true)
                Command.Execute(args);
        }
    }
}
