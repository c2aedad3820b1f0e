/*
 * Constant analytics event names, kept in one place so every caller raising an event uses the same
 * spelling.
 */
namespace SpotClientApp.Analytics
{
    public static class EventAnalytics
    {
        public const string MeetingLaunched = "Meeting launched";
        public const string BleSignIn = "BLE sign in";
        public const string QrCodeSignIn = "QR code sign in";
        public const string MobileManualDisconnection = "Mobile manual disconnection";
    }
}
