// Stand-in for the phone itself (not an Android API): the hooks through which the host program
// (stubs/AndroidHost) runs the main thread, sees what the phone shows or asks, and hands on what
// the user and the system do.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;

namespace Android
{
    /// <summary>A question the phone puts to the user: permissions, or a system setting.</summary>
    public sealed class Prompt
    {
        internal Action<bool> Answer;
        public string[] Permissions { get; internal set; }
        public override string ToString() => "Allow " + string.Join(", ", Permissions) + "?";
    }

    /// <summary>An alert or action sheet that a page raised: the user picks one of the buttons.</summary>
    public sealed class Alert
    {
        public Alert(string title, string message, string[] buttons, Action<string> answer)
        {
            Title = title; Message = message; Buttons = buttons.Where(b => b != null).ToArray(); Answer = answer;
        }
        internal Action<string> Answer;
        public string Title { get; }
        public string Message { get; }
        public string[] Buttons { get; }
        public override string ToString() => $"[{Title}] {Message} ({string.Join(" | ", Buttons)})";
    }

    public static class Phone
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly List<Intent> started = new List<Intent>();
        static readonly List<Prompt> prompts = new List<Prompt>();
        static readonly List<Alert> alerts = new List<Alert>();
        static readonly List<(Context Context, BroadcastReceiver Receiver, IntentFilter Filter)> receivers = new List<(Context, BroadcastReceiver, IntentFilter)>();
        internal static readonly HashSet<string> Granted = new HashSet<string>();
        static int mainThread = -1;

        /// <summary>The folder that holds the phone's storage (the apps' files).</summary>
        public static string Storage { get; set; } = Path.Combine(Path.GetTempPath(), "phone");

        // --- The main thread ---

        /// <summary>Queues work for the main thread (the host runs it with Run).</summary>
        public static void Post(Action action) => queue.Add(action);

        public static bool IsMainThread => Environment.CurrentManagedThreadId == mainThread;

        /// <summary>Makes the calling thread the main thread and runs what is posted until cancelled.</summary>
        public static void Run(CancellationToken cancel)
        {
            Enter();
            try
            {
                foreach (var action in queue.GetConsumingEnumerable(cancel))
                    action();
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested) { }
        }

        /// <summary>Runs on the calling thread, as the main thread, what is queued until the queue is empty.</summary>
        public static int RunPending()
        {
            Enter();
            var count = 0;
            while (queue.TryTake(out var action))
            {
                action();
                count++;
            }
            return count;
        }

        static void Enter()
        {
            mainThread = Environment.CurrentManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Phone.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Phone.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
            public override SynchronizationContext CreateCopy() => this;
        }

        // --- What the phone shows or asks ---

        /// <summary>Raised when anything below changes (the host prints the screen again).</summary>
        public static event Action Changed;

        internal static void Change() => Changed?.Invoke();

        /// <summary>Every intent the app asked to open with StartActivity (links, settings, its own
        /// activities), oldest first.</summary>
        public static Intent[] Started { get { lock (started) return started.ToArray(); } }

        /// <summary>The prompt shown now, or null.</summary>
        public static Prompt Prompt { get { lock (prompts) return prompts.FirstOrDefault(); } }

        /// <summary>The notifications shown now.</summary>
        public static Notification[] Notifications => NotificationManager.Instance.Shown;

        /// <summary>The alert shown now, or null.</summary>
        public static Alert Alert { get { lock (alerts) return alerts.FirstOrDefault(); } }

        internal static void Open(Intent intent)
        {
            lock (started) started.Add(intent);
            Change();
        }

        internal static void Ask(string[] permissions, Action<bool> answer)
        {
            lock (prompts) prompts.Add(new Prompt { Permissions = permissions, Answer = answer });
            Change();
        }

        /// <summary>Shows an alert to the user (the Forms side raises page alerts through it).</summary>
        public static void Show(Alert alert)
        {
            lock (alerts) alerts.Add(alert);
            Change();
        }

        // --- What the user and the system do ---

        /// <summary>The user allows or denies the prompt shown now.</summary>
        public static void Answer(bool allow)
        {
            var prompt = Prompt ?? throw new InvalidOperationException("No prompt is shown");
            lock (prompts) prompts.Remove(prompt);
            Post(() => prompt.Answer(allow));
            Change();
        }

        /// <summary>The user picks a button of the alert shown now.</summary>
        public static void Choose(string button)
        {
            var alert = Alert ?? throw new InvalidOperationException("No alert is shown");
            if (!alert.Buttons.Contains(button)) throw new ArgumentException("The alert has no button " + button);
            lock (alerts) alerts.Remove(alert);
            Post(() => alert.Answer(button));
            Change();
        }

        /// <summary>The user taps a notification, or one of its actions by title.</summary>
        public static void Tap(Notification notification, string action = null)
        {
            var intent = action == null ? notification.ContentIntent : notification.Actions.First(a => a.Title == action).ActionIntent;
            intent?.Send();
        }

        /// <summary>The system sends a broadcast (screen on or off, network change) to the receivers
        /// registered for its action.</summary>
        public static void Send(Intent broadcast)
        {
            lock (receivers)
                foreach (var r in receivers.Where(r => r.Filter.HasAction(broadcast.Action)).ToList())
                    Post(() => r.Receiver.OnReceive(r.Context, broadcast));
        }

        internal static void Register(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers) receivers.Add((context, receiver, filter));
        }

        internal static void Unregister(BroadcastReceiver receiver)
        {
            lock (receivers)
                if (receivers.RemoveAll(r => r.Receiver == receiver) == 0)
                    throw new ArgumentException("Receiver not registered: " + receiver);
        }

        // --- An activity's life, as the user moves through the app ---

        /// <summary>Creates, starts and resumes an activity, with the intent that opened it.</summary>
        public static void Launch(Activity activity, Intent intent = null, Android.OS.Bundle state = null) => activity.Launch(intent, state);

        /// <summary>The activity leaves the screen (home, screen lock): paused and stopped.</summary>
        public static void Background(Activity activity) => activity.Background();

        /// <summary>The activity comes back: restarted, started and resumed.</summary>
        public static void Foreground(Activity activity) => activity.Foreground();

        /// <summary>A new intent reaches the running activity (a link, a notification tap).</summary>
        public static void Deliver(Activity activity, Intent intent) => activity.Deliver(intent);

        /// <summary>The user presses Back.</summary>
        public static void Back(Activity activity) => activity.OnBackPressed();
    }
}
