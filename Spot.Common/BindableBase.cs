/*
 * Base view model that raises property change notifications for page text and a busy flag, built
 * on the toolkit's ObservableObject. IsBusy and IsNotBusy are kept as mirror images because each
 * setter writes the other. The ExecuteProtectedByIsBusy pair use that flag as a guard so work
 * already running is not started again. Two setter helpers let subclasses raise the change event
 * either on the calling thread or on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Spot.Common
{
    public class BindableBase : ObservableObject
    {
        private string title = string.Empty;
        private string subtitle = string.Empty;
        private string icon = string.Empty;
        private string isBusyText;

        private bool isBusy;
        private bool isNotBusy = true;
        private bool canLoadMore = true;

        public string IsBusyText
        {
            get => isBusyText;
            set => this.SetProperty(ref isBusyText, value);
        }

        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        public string Subtitle
        {
            get => subtitle;
            set => SetProperty(ref subtitle, value);
        }

        public string Icon
        {
            get => icon;
            set => SetProperty(ref icon, value);
        }

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                // The mirror write calls the IsNotBusy setter, which writes back here. The loop
                // stops because SetProperty returns false once the value is already equal. For
                // example, setting true sets isNotBusy to false, whose setter then tries IsBusy =
                // true, which changes nothing.
                if (SetProperty(ref isBusy, value))
                {
                    IsNotBusy = !isBusy;
                }
            }
        }

        public bool IsNotBusy
        {
            get => isNotBusy;
            set
            {
                if (SetProperty(ref isNotBusy, value))
                {
                    IsBusy = !isNotBusy;
                }
            }
        }

        public bool CanLoadMore
        {
            get => canLoadMore;
            set => SetProperty(ref canLoadMore, value);
        }

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }

        public void NotifyPropertyChangedMainThread([CallerMemberName] string propertyName = null)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                OnPropertyChanged(propertyName);
            });
        }
        protected bool SetAndNotify<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// The field is assigned at once on the caller's thread, but the event is queued to the
        /// main thread, so a handler may read a newer value than the one that raised it.
        /// </summary>
        protected bool SetOnCurrentThreadAndNotifyMainThread<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            NotifyPropertyChangedMainThread(propertyName);
            return true;
        }

        protected async Task ExecuteProtectedByIsBusyAsync(Func<Task> func)
        {
            // A call made while the flag is set returns at once without running the work, and the
            // caller gets no sign that it was skipped. The finally block clears the flag even when
            // the work throws.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                await func();
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected void ExecuteProtectedByIsBusy(Action action)
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                action();
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
