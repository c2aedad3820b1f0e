// Stand-in for ZXing.Net.Mobile's scanner (the package is not served here): Scan opens the camera
// and waits for what it sees, which the host program plays (Seen), or for the user to go back
// (Cancel, giving null).
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZXing;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }
        public bool? TryHarder { get; set; }
        public bool AutoRotate { get; set; }
        public bool? TryInverted { get; set; }
        public bool UseNativeScanning { get; set; }
    }

    public class MobileBarcodeScanner
    {
        static TaskCompletionSource<Result> pending;
        static MobileBarcodeScanner open;

        public string TopText { get; set; }

        /// <summary>The scanner shown now, or null (stand-in only).</summary>
        public static MobileBarcodeScanner Open => Volatile.Read(ref open);

        public void AutoFocus()
        {
        }

        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            var scan = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);
            Interlocked.Exchange(ref pending, scan)?.TrySetResult(null);
            Volatile.Write(ref open, this);
            return scan.Task;
        }

        /// <summary>The camera sees a QR code: the open scan completes with its text. False when no scan is open.</summary>
        public static bool Seen(string text) =>
            Close()?.TrySetResult(new Result(text, null, null, BarcodeFormat.QR_CODE)) == true;

        /// <summary>The user goes back from the scanner: the open scan gives null.</summary>
        public static bool Cancel() => Close()?.TrySetResult(null) == true;

        static TaskCompletionSource<Result> Close()
        {
            Volatile.Write(ref open, null);
            return Interlocked.Exchange(ref pending, null);
        }
    }
}

namespace ZXing.Net.Mobile.Forms
{
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        // Nothing to set up: no camera view is rendered here.
        public static void Init()
        {
        }
    }
}
