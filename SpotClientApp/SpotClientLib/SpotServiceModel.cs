/*
 * Holds a token, the current spot and a bindable spot list. Setting the token empties the list,
 * and the list is registered so the binding engine can access it from other threads under a shared
 * reader-writer lock.
 */
using System.Threading;
using SpotClientLib.Model;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace SpotClientLib
{
    public class SpotServiceModel : ObservableObject
    {
        private string _token;

        public string Token
        {
            get => _token;
            set
            {
                _token = value;
                OnPropertyChanged(nameof(Token));
                // The clear is queued to the main thread, so old spots may remain briefly after
                // the setter returns.
                Device.BeginInvokeOnMainThread(() => { Spots.Clear(); });
            }
        }

        protected Model.Spot _currentSpot;

        public Model.Spot CurrentSpot
        {
            get => _currentSpot;
            set => SetProperty(ref _currentSpot, value);
        }

        public SpotsCollection Spots { get; set; } = new SpotsCollection();


        /// <summary>
        /// Recursion support lets a thread already holding the lock enter it again.
        /// </summary>
        protected ReaderWriterLockSlim _spotsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public SpotServiceModel()
        {
            // This ties Spots to _spotsLock, which comes back as the context argument in the
            // callback.
            BindingBase.EnableCollectionSynchronization(Spots, _spotsLock, SynchronizationCallback);
        }

        protected void SynchronizationCallback(System.Collections.IEnumerable collection, object context,
            System.Action accessMethod,
            bool writeAccess)
        {
            ReaderWriterLockSlim rwSpotsLock = (ReaderWriterLockSlim)context;

            // Writes take the exclusive lock, while reads may run side by side.
            if (writeAccess)
            {
                rwSpotsLock.EnterWriteLock();
                try
                {
                    accessMethod.Invoke();
                }
                finally
                {
                    rwSpotsLock.ExitWriteLock();
                }
            }
            else
            {
                rwSpotsLock.EnterReadLock();
                try
                {
                    accessMethod.Invoke();
                }
                finally
                {
                    rwSpotsLock.ExitReadLock();
                }
            }
        }
    }
}
