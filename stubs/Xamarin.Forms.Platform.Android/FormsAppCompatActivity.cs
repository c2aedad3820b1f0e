// Stand-in for Xamarin.Forms' Android activity and app links: the Forms application starts,
// sleeps and resumes with the activity, its pages get platform services, Back goes to Forms
// navigation first, and a view intent's link goes to the application.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public static int ToolbarResource { get; set; }
        public static int TabLayoutResource { get; set; }

        Application application;
        bool started;

        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            Forms.Enable(application);
            application.DescendantAdded += (s, e) => Forms.Enable(e.Element);
            application.ModalPushing += (s, e) => Forms.Enable(e.Modal);
            // A main page appears when it is put on the screen and disappears when another replaces it.
            application.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(application.MainPage)) application.MainPage?.SendDisappearing();
            };
            application.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(application.MainPage) && application.MainPage != null) { Forms.Enable(application.MainPage); application.MainPage.SendAppearing(); }
            };
            application.MainPage?.SendAppearing();
            SendLink(Intent);
        }

        void SendLink(Intent intent)
        {
            if (intent?.Action == Intent.ActionView && intent.Data != null)
                application?.SendOnAppLinkRequestReceived(new Uri(intent.DataString));
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (started || application == null) return;
            started = true;
            application.SendStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            application?.SendResume();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            SendLink(intent);
        }

        public override void OnBackPressed()
        {
            if (application?.MainPage?.SendBackButtonPressed() != true)
                base.OnBackPressed();
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppLinks
{
    public static class AndroidAppLinks
    {
        /// <summary>Links reach the application through FormsAppCompatActivity; nothing is indexed here.</summary>
        public static void Init(Activity activity) { }
    }
}
