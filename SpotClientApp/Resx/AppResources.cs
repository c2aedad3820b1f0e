/*
 * Gives strongly typed access to the app's localized strings. A single ResourceManager for the
 * "SpotClientApp.Resx.AppResources" resources in this assembly is created on first use and kept in
 * a static field. Each string property looks up the key equal to its own name, using the culture
 * held in Culture. No string is cached, so a change to Culture affects every later read; while
 * Culture is null, the lookup uses the thread's current UI culture. A key that is absent from the
 * resources gives null rather than an exception.
 */
using System.Reflection;
using System.Resources;

namespace SpotClientApp.Resx {
    /// <summary>
    /// DebuggerNonUserCode makes the debugger step over these members by default, and every member
    /// of the class is static.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources {
        
        /// <summary>
        /// Stays null until ResourceManager is first read; after that it holds the single instance
        /// that all the string properties share.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Starts out null and is passed to every GetString call. A null value means the current UI
        /// culture and its fallbacks decide which text is returned.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and nothing shown creates an instance; the class is used
        /// only through its static members.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        /// Creates the manager lazily, so loading the resources is delayed until the first string
        /// is read.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals checks for null without going through any overloaded equality
                // operator.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's name. If it does not,
                    // GetString throws MissingManifestResourceException instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SpotClientApp.Resx.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this is process-wide because the field is static. Assign it before reading
        /// strings to show a language other than the one the device's UI culture selects.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every string property follows this same one-line pattern: GetString with the property's
        /// own name as the key, plus the shared culture.
        /// </summary>
        public static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read by BeaconNotification as the body of the beacon-found notification at the moment it
        /// is sent.
        /// </summary>
        public static string BeaconNotificationMessage {
            get {
                return ResourceManager.GetString("BeaconNotificationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The title of that same notification; it is looked up on each send, so it follows
        /// whatever Culture holds at that time.
        /// </summary>
        public static string BeaconNotificationTitle {
            get {
                return ResourceManager.GetString("BeaconNotificationTitle", resourceCulture);
            }
        }
        
        public static string ButtonConnect {
            get {
                return ResourceManager.GetString("ButtonConnect", resourceCulture);
            }
        }
        
        public static string ButtonLogin {
            get {
                return ResourceManager.GetString("ButtonLogin", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CannotConnectDescription {
            get {
                return ResourceManager.GetString("CannotConnectDescription", resourceCulture);
            }
        }
        
        public static string CannotConnectTitle {
            get {
                return ResourceManager.GetString("CannotConnectTitle", resourceCulture);
            }
        }
        
        public static string ConnectedPage_CalendarProblem {
            get {
                return ResourceManager.GetString("ConnectedPage_CalendarProblem", resourceCulture);
            }
        }
        
        public static string ConnectedPage_ConnectedTo {
            get {
                return ResourceManager.GetString("ConnectedPage_ConnectedTo", resourceCulture);
            }
        }
        
        public static string ConnectedPage_LaterToday {
            get {
                return ResourceManager.GetString("ConnectedPage_LaterToday", resourceCulture);
            }
        }
        
        public static string ConnectedPage_LaunchMeeting {
            get {
                return ResourceManager.GetString("ConnectedPage_LaunchMeeting", resourceCulture);
            }
        }
        
        public static string ConnectedPage_Next {
            get {
                return ResourceManager.GetString("ConnectedPage_Next", resourceCulture);
            }
        }
        
        public static string ConnectedPage_NoMeetingsToday {
            get {
                return ResourceManager.GetString("ConnectedPage_NoMeetingsToday", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key separate from ConnectedPage_NoMeetingsToday; the two are looked up independently
        /// and can be missing or present on their own.
        /// </summary>
        public static string ConnectedPage_NoMeetingsToday_Content {
            get {
                return ResourceManager.GetString("ConnectedPage_NoMeetingsToday_Content", resourceCulture);
            }
        }
        
        public static string ConnectedPage_NoMoreMeetings {
            get {
                return ResourceManager.GetString("ConnectedPage_NoMoreMeetings", resourceCulture);
            }
        }
        
        public static string ConnectedPage_Title {
            get {
                return ResourceManager.GetString("ConnectedPage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Used by PopupFactory as the text of the loading overlay.
        /// </summary>
        public static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        public static string ConnectQRButton {
            get {
                return ResourceManager.GetString("ConnectQRButton", resourceCulture);
            }
        }
        
        public static string ContinueConnected {
            get {
                return ResourceManager.GetString("ContinueConnected", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares its name with the Device wrapper class that BeaconNotification constructs; inside
        /// AppResources, the bare name Device refers to this string property.
        /// </summary>
        public static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        public static string DeviceID {
            get {
                return ResourceManager.GetString("DeviceID", resourceCulture);
            }
        }
        
        public static string DeviceIDError {
            get {
                return ResourceManager.GetString("DeviceIDError", resourceCulture);
            }
        }
        
        public static string DeviceList {
            get {
                return ResourceManager.GetString("DeviceList", resourceCulture);
            }
        }
        
        public static string DeviceNotDetected {
            get {
                return ResourceManager.GetString("DeviceNotDetected", resourceCulture);
            }
        }
        
        public static string DevicesPage_InfoLookingFor {
            get {
                return ResourceManager.GetString("DevicesPage_InfoLookingFor", resourceCulture);
            }
        }
        
        public static string DevicesPage_InfoNoDevices {
            get {
                return ResourceManager.GetString("DevicesPage_InfoNoDevices", resourceCulture);
            }
        }
        
        public static string DevicesPage_LocationSettings {
            get {
                return ResourceManager.GetString("DevicesPage_LocationSettings", resourceCulture);
            }
        }
        
        public static string DevicesPage_LookingForNearbyDevices {
            get {
                return ResourceManager.GetString("DevicesPage_LookingForNearbyDevices", resourceCulture);
            }
        }
        
        public static string DevicesPage_NearbyDevice {
            get {
                return ResourceManager.GetString("DevicesPage_NearbyDevice", resourceCulture);
            }
        }
        
        public static string DevicesPage_NearbyDevices {
            get {
                return ResourceManager.GetString("DevicesPage_NearbyDevices", resourceCulture);
            }
        }
        
        public static string DevicesPage_NoDevices {
            get {
                return ResourceManager.GetString("DevicesPage_NoDevices", resourceCulture);
            }
        }
        
        public static string DevicesPage_NoDiscovery {
            get {
                return ResourceManager.GetString("DevicesPage_NoDiscovery", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other _Content keys, it has its own resource entry and does not depend on the
        /// matching title key.
        /// </summary>
        public static string DevicesPage_NoDiscovery_Content {
            get {
                return ResourceManager.GetString("DevicesPage_NoDiscovery_Content", resourceCulture);
            }
        }
        
        public static string DevicesPage_RefreshList {
            get {
                return ResourceManager.GetString("DevicesPage_RefreshList", resourceCulture);
            }
        }
        
        public static string DevicesPage_Title {
            get {
                return ResourceManager.GetString("DevicesPage_Title", resourceCulture);
            }
        }
        
        public static string EnterDeviceID {
            get {
                return ResourceManager.GetString("EnterDeviceID", resourceCulture);
            }
        }
        
        public static string EnterTheDeviceID {
            get {
                return ResourceManager.GetString("EnterTheDeviceID", resourceCulture);
            }
        }
        
        public static string EnterYourCredentials {
            get {
                return ResourceManager.GetString("EnterYourCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error and Error_Initialising are distinct keys, so translating one does not change the
        /// other.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string Error_Initialising {
            get {
                return ResourceManager.GetString("Error_Initialising", resourceCulture);
            }
        }

        /// <summary>
        /// A separate entry from EventAttendeesCount; nothing here chooses between the two, and
        /// that is left to whatever reads them.
        /// </summary>
        public static string EventAttendeeCount {
            get {
                return ResourceManager.GetString("EventAttendeeCount", resourceCulture);
            }
        }
        
        public static string EventAttendeesCount {
            get {
                return ResourceManager.GetString("EventAttendeesCount", resourceCulture);
            }
        }
        
        public static string EventDetails_Application {
            get {
                return ResourceManager.GetString("EventDetails_Application", resourceCulture);
            }
        }
        
        public static string EventDetails_Attendees {
            get {
                return ResourceManager.GetString("EventDetails_Attendees", resourceCulture);
            }
        }
        
        public static string EventDetails_DateTime {
            get {
                return ResourceManager.GetString("EventDetails_DateTime", resourceCulture);
            }
        }
        
        public static string EventDetails_Location {
            get {
                return ResourceManager.GetString("EventDetails_Location", resourceCulture);
            }
        }
        
        public static string EventDetails_MeetingDetails {
            get {
                return ResourceManager.GetString("EventDetails_MeetingDetails", resourceCulture);
            }
        }
        
        public static string EventDetails_Organiser {
            get {
                return ResourceManager.GetString("EventDetails_Organiser", resourceCulture);
            }
        }
        
        public static string EventDetails_Title {
            get {
                return ResourceManager.GetString("EventDetails_Title", resourceCulture);
            }
        }
        
        public static string LocationInfo_Content {
            get {
                return ResourceManager.GetString("LocationInfo_Content", resourceCulture);
            }
        }
        
        /// <summary>
        /// LocationInfo_Ok, LogoutDialog_OkButton, UnscheduledStart_Ok and the plain Ok are four
        /// separate keys, each looked up on its own.
        /// </summary>
        public static string LocationInfo_Ok {
            get {
                return ResourceManager.GetString("LocationInfo_Ok", resourceCulture);
            }
        }
        
        public static string LocationInfo_Title {
            get {
                return ResourceManager.GetString("LocationInfo_Title", resourceCulture);
            }
        }
        
        public static string LogoutDialog_Content {
            get {
                return ResourceManager.GetString("LogoutDialog_Content", resourceCulture);
            }
        }
        
        public static string LogoutDialog_OkButton {
            get {
                return ResourceManager.GetString("LogoutDialog_OkButton", resourceCulture);
            }
        }
        
        public static string LogoutDialog_Title {
            get {
                return ResourceManager.GetString("LogoutDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is the literal text "LogutDialog_CancelButton". The resource entry must be
        /// spelled exactly the same way, or this property returns null.
        /// </summary>
        public static string LogutDialog_CancelButton {
            get {
                return ResourceManager.GetString("LogutDialog_CancelButton", resourceCulture);
            }
        }
        
        public static string MakeAnySpaceYourSpace {
            get {
                return ResourceManager.GetString("MakeAnySpaceYourSpace", resourceCulture);
            }
        }
        
        public static string MakeAnySpaceYourSpaceDetail {
            get {
                return ResourceManager.GetString("MakeAnySpaceYourSpaceDetail", resourceCulture);
            }
        }
        
        public static string NeedHelpQuestion {
            get {
                return ResourceManager.GetString("NeedHelpQuestion", resourceCulture);
            }
        }
        
        public static string NetworkLost {
            get {
                return ResourceManager.GetString("NetworkLost", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoInternetTitle {
            get {
                return ResourceManager.GetString("NoInternetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The general Ok key, separate from the dialog-specific variants above.
        /// </summary>
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PleaseEnterYourCredentials {
            get {
                return ResourceManager.GetString("PleaseEnterYourCredentials", resourceCulture);
            }
        }
        
        public static string PrivacyPolicy {
            get {
                return ResourceManager.GetString("PrivacyPolicy", resourceCulture);
            }
        }
        
        public static string ScanQRCodeWindowTitle {
            get {
                return ResourceManager.GetString("ScanQRCodeWindowTitle", resourceCulture);
            }
        }
        
        public static string SignInWithMicrosoft {
            get {
                return ResourceManager.GetString("SignInWithMicrosoft", resourceCulture);
            }
        }
        
        public static string SkypeForBusiness {
            get {
                return ResourceManager.GetString("SkypeForBusiness", resourceCulture);
            }
        }
        
        public static string SpotNotFound {
            get {
                return ResourceManager.GetString("SpotNotFound", resourceCulture);
            }
        }
        
        public static string SpotNotFound_DetailNoInternet {
            get {
                return ResourceManager.GetString("SpotNotFound_DetailNoInternet", resourceCulture);
            }
        }
        
        public static string UnscheduledStart_Cancel {
            get {
                return ResourceManager.GetString("UnscheduledStart_Cancel", resourceCulture);
            }
        }
        
        public static string UnscheduledStart_Content {
            get {
                return ResourceManager.GetString("UnscheduledStart_Content", resourceCulture);
            }
        }
        
        public static string UnscheduledStart_Ok {
            get {
                return ResourceManager.GetString("UnscheduledStart_Ok", resourceCulture);
            }
        }
        
        public static string UnscheduledStart_Title {
            get {
                return ResourceManager.GetString("UnscheduledStart_Title", resourceCulture);
            }
        }
        
        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
        
        /// <summary>
        /// Yes and No are plain keys that no dialog prefix ties to a particular screen.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
