/*
 * Exposes a Java analytics class to C# through JNI. Constants mirror Java static fields, the
 * field-backed properties read or write Java fields, and the virtual properties call Java getter
 * methods. Each JNI field or method ID is looked up on first use and cached in a static IntPtr,
 * and every lookup goes through class_ref, which resolves and caches the Java class handle.
 * Getters choose between a virtual JNI call and a non-virtual call on ThresholdClass depending on
 * the runtime type. The n_ callbacks and their Get...Handler factories form the reverse path,
 * where Java calls into the managed peer. Object references crossing the boundary are local
 * references that are either handed to a wrapper with TransferLocalRef or deleted in a finally
 * block.
 */
using System;
using Android.Runtime;

namespace LY.Count.Android.Sdk {
	/// <summary>
	/// <para>Public API to be used by the application/developer.
	/// </para>
	/// </summary>
	/// <java-name>
	/// ly/count/android/sdk/Countly
	/// </java-name>
	[global::Android.Runtime.Register ("ly/count/android/sdk/Countly", DoNotGenerateAcw=true)]
	public partial class Countly : global::Java.Lang.Object {
		/// <summary>
		/// Each Register attribute binds the managed constant to the Java static field of the given
		/// name. The values here are compile-time copies, so they are read without any JNI call.
		/// </summary>
		[global::Android.Runtime.Register ("CONSENT_BROADCAST")]
		public const string ConsentBroadcast = "ly.count.android.sdk.Countly.CONSENT_BROADCAST";
		[global::Android.Runtime.Register ("COUNTLY_SDK_NAME")]
		protected const string CountlySdkName = "java-native-android";
		[global::Android.Runtime.Register ("COUNTLY_SDK_VERSION_STRING")]
		public const string CountlySdkVersionString = "18.04";
		[global::Android.Runtime.Register ("DEFAULT_APP_VERSION")]
		protected const string DefaultAppVersion = "1.0";

		[global::Android.Runtime.Register ("TAG")]
		public const string Tag = "Countly";

		/// <summary>
		/// Cached JNI field IDs, one per wrapped Java field. Each stays IntPtr.Zero until its
		/// property is first used, and the property then fills it with GetFieldID or
		/// GetStaticFieldID.
		/// </summary>
		static IntPtr certificatePinCertificates_jfieldId;
		static IntPtr isAttributionEnabled_jfieldId;
		static IntPtr isBeginSessionSent_jfieldId;
		static IntPtr publicKeyPinCertificates_jfieldId;
		static IntPtr requiresConsent_jfieldId;
		static IntPtr timedEvents_jfieldId;
		static IntPtr userData_jfieldId;
		/// <summary>
		/// Filled in by JNIEnv.FindClass through the ref parameter in class_ref, so the class
		/// lookup happens once and later calls reuse the stored handle.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// For each wrapped Java method, a cb_ field caches the delegate that Java can call back
		/// into, and an id_ field caches the JNI method ID. Both stay null or zero until first
		/// needed.
		/// </summary>
		static Delegate cb_isInitialized;
		static IntPtr id_isInitialized;
		static Delegate cb_isLoggingEnabled;
		static IntPtr id_isLoggingEnabled;
		static Delegate cb_isViewTrackingEnabled;
		static IntPtr id_isViewTrackingEnabled;
		static Delegate cb_getStarRatingsCurrentVersionsSessionCount;
		static IntPtr id_getStarRatingsCurrentVersionsSessionCount;
		static Delegate cb_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_;
		static IntPtr id_CreateFeatureGroup_Ljava_lang_String_arrayLjava_lang_String_;
		static Delegate cb_SetConsentFeatureGroup_Ljava_lang_String_Z;
		static IntPtr id_SetConsentFeatureGroup_Ljava_lang_String_Z;
		static Delegate cb_addAppCrawlerName_Ljava_lang_String_;
		static IntPtr id_addAppCrawlerName_Ljava_lang_String_;
		static Delegate cb_addCrashLog_Ljava_lang_String_;
		static IntPtr id_addCrashLog_Ljava_lang_String_;
		static Delegate cb_anyConsentGiven;
		static IntPtr id_anyConsentGiven;
		static Delegate cb_changeDeviceId_Ljava_lang_String_;
		static IntPtr id_changeDeviceId_Ljava_lang_String_;
		static Delegate cb_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
		static IntPtr id_changeDeviceId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
		static Delegate cb_checkAllConsent;
		static IntPtr id_checkAllConsent;
		static Delegate cb_clearAutomaticStarRatingSessionCount;
		static IntPtr id_clearAutomaticStarRatingSessionCount;
		static Delegate cb_crashTest_I;
		static IntPtr id_crashTest_I;
		static Delegate cb_disableLocation;
		static IntPtr id_disableLocation;
		/// <summary>
		/// These id_ fields have no cb_ partner in the list, so they only cache a method ID for
		/// calls from C# into Java.
		/// </summary>
		static IntPtr id_enableCertificatePinning_Ljava_util_List_;
		static IntPtr id_enableCrashReporting;
		static IntPtr id_enableParameterTamperingProtection_Ljava_lang_String_;
		static IntPtr id_enablePublicKeyPinning_Ljava_util_List_;
		static IntPtr id_endEvent_Ljava_lang_String_;
		static IntPtr id_endEvent_Ljava_lang_String_Ljava_util_Map_ID;
		static IntPtr id_getConsent_Ljava_lang_String_;
		static IntPtr id_giveConsent_arrayLjava_lang_String_;
		static IntPtr id_halt;
		static IntPtr id_ifShouldIgnoreCrawlers;
		static IntPtr id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_;
		static Delegate cb_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_ILly_count_android_sdk_CountlyStarRating_RatingCallback_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_init_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lly_count_android_sdk_DeviceId_Type_ILly_count_android_sdk_CountlyStarRating_RatingCallback_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		static IntPtr id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		static Delegate cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z;
		static IntPtr id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z;
		static Delegate cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZIII;
		static IntPtr id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_arrayLjava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_ZIII;
		static Delegate cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		static IntPtr id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		static Delegate cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z;
		static IntPtr id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_Z;
		static Delegate cb_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I;
		static IntPtr id_initMessaging_Landroid_app_Activity_Ljava_lang_Class_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_I;
		static Delegate cb_logException_Ljava_lang_Exception_;
		static IntPtr id_logException_Ljava_lang_Exception_;
		static IntPtr id_onCreate_Landroid_app_Activity_;
		static Delegate cb_onRegistrationId_Ljava_lang_String_;
		static IntPtr id_onRegistrationId_Ljava_lang_String_;
		static Delegate cb_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		static IntPtr id_onRegistrationId_Ljava_lang_String_Lly_count_android_sdk_Countly_CountlyMessagingMode_;
		static Delegate cb_onStart_Landroid_app_Activity_;
		static IntPtr id_onStart_Landroid_app_Activity_;
		static IntPtr id_setConsent_arrayLjava_lang_String_Z;
		static Delegate cb_setCustomCrashSegments_Ljava_util_Map_;
		static IntPtr id_setCustomCrashSegments_Ljava_util_Map_;
		static Delegate cb_setCustomUserData_Ljava_util_Map_;
		static IntPtr id_setCustomUserData_Ljava_util_Map_;
		static Delegate cb_setDisableUpdateSessionRequests_Z;
		static IntPtr id_setDisableUpdateSessionRequests_Z;
		static Delegate cb_setEnableAttribution_Z;
		static IntPtr id_setEnableAttribution_Z;
		static Delegate cb_setEventQueueSizeToSend_I;
		static IntPtr id_setEventQueueSizeToSend_I;
		static Delegate cb_setHttpPostForced_Z;
		static IntPtr id_setHttpPostForced_Z;
		static Delegate cb_setIfStarRatingDialogIsCancellable_Z;
		static IntPtr id_setIfStarRatingDialogIsCancellable_Z;
		static Delegate cb_setIfStarRatingShownAutomatically_Z;
		static IntPtr id_setIfStarRatingShownAutomatically_Z;
		static Delegate cb_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_setLocation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_setLoggingEnabled_Z;
		static IntPtr id_setLoggingEnabled_Z;
		static Delegate cb_setPushIntentAddMetadata_Z;
		static IntPtr id_setPushIntentAddMetadata_Z;
		static IntPtr id_setRequiresConsent_Z;
		static Delegate cb_setShouldIgnoreCrawlers_Z;
		static IntPtr id_setShouldIgnoreCrawlers_Z;
		static Delegate cb_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_setStarRatingDialogTexts_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_setStarRatingDisableAskingForEachAppVersion_Z;
		static IntPtr id_setStarRatingDisableAskingForEachAppVersion_Z;
		static Delegate cb_setUserData_Ljava_util_Map_;
		static IntPtr id_setUserData_Ljava_util_Map_;
		static Delegate cb_setUserData_Ljava_util_Map_Ljava_util_Map_;
		static IntPtr id_setUserData_Ljava_util_Map_Ljava_util_Map_;
		static Delegate cb_setViewTracking_Z;
		static IntPtr id_setViewTracking_Z;
		static IntPtr id_sharedInstance;
		static Delegate cb_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_;
		static IntPtr id_showStarRating_Landroid_app_Activity_Lly_count_android_sdk_CountlyStarRating_RatingCallback_;
		static Delegate cb_stackOverflow;
		static IntPtr id_stackOverflow;
		static Delegate cb_startEvent_Ljava_lang_String_;
		static IntPtr id_startEvent_Ljava_lang_String_;

		/// <summary>
		/// Static Java field of type java.util.List. The JNI type signature "Ljava/util/List;" must
		/// match the Java declaration exactly, or GetStaticFieldID fails.
		/// </summary>
		[global::Android.Runtime.Register ("certificatePinCertificates")]
		protected static unsafe global::System.Collections.IList CertificatePinCertificates {
			get {
				if (certificatePinCertificates_jfieldId == IntPtr.Zero)
					certificatePinCertificates_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "certificatePinCertificates", "Ljava/util/List;");
				// The static object field comes back as a local reference. TransferLocalRef hands
				// that reference to the JavaList wrapper, which then owns it and releases it.
				return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, certificatePinCertificates_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (certificatePinCertificates_jfieldId == IntPtr.Zero)
					certificatePinCertificates_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "certificatePinCertificates", "Ljava/util/List;");
				// Converts the managed IList into a local JNI handle so it can be stored in the
				// Java field.
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					// Once stored, the Java field keeps its own reference. The local handle is
					// deleted in finally, even if SetStaticField throws, so local references do
					// not pile up in the current JNI frame.
					JNIEnv.SetStaticField (class_ref, certificatePinCertificates_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Instance field, so it uses GetFieldID, not the static variant, and reads through this
		/// wrapper's Handle. "Z" is the JNI signature for a Java boolean.
		/// </summary>
		[global::Android.Runtime.Register ("isAttributionEnabled")]
		protected unsafe bool IsAttributionEnabled {
			get {
				if (isAttributionEnabled_jfieldId == IntPtr.Zero)
					isAttributionEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "isAttributionEnabled", "Z");
				// Primitive booleans come back by value, so there is no reference to release here.
				return JNIEnv.GetBooleanField (Handle, isAttributionEnabled_jfieldId);
			}
			set {
				if (isAttributionEnabled_jfieldId == IntPtr.Zero)
					isAttributionEnabled_jfieldId = JNIEnv.GetFieldID (class_ref, "isAttributionEnabled", "Z");
				JNIEnv.SetField (Handle, isAttributionEnabled_jfieldId, value);
			}
		}

		/// <summary>
		/// Same per-instance boolean field pattern as IsAttributionEnabled, using its own cached
		/// field ID.
		/// </summary>
		[global::Android.Runtime.Register ("isBeginSessionSent")]
		protected unsafe bool IsBeginSessionSent {
			get {
				if (isBeginSessionSent_jfieldId == IntPtr.Zero)
					isBeginSessionSent_jfieldId = JNIEnv.GetFieldID (class_ref, "isBeginSessionSent", "Z");
				return JNIEnv.GetBooleanField (Handle, isBeginSessionSent_jfieldId);
			}
			set {
				if (isBeginSessionSent_jfieldId == IntPtr.Zero)
					isBeginSessionSent_jfieldId = JNIEnv.GetFieldID (class_ref, "isBeginSessionSent", "Z");
				JNIEnv.SetField (Handle, isBeginSessionSent_jfieldId, value);
			}
		}

		/// <summary>
		/// Same static list pattern as CertificatePinCertificates: the getter wraps with
		/// TransferLocalRef, and the setter deletes its local handle in finally.
		/// </summary>
		[global::Android.Runtime.Register ("publicKeyPinCertificates")]
		protected static unsafe global::System.Collections.IList PublicKeyPinCertificates {
			get {
				if (publicKeyPinCertificates_jfieldId == IntPtr.Zero)
					publicKeyPinCertificates_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "publicKeyPinCertificates", "Ljava/util/List;");
				return global::Android.Runtime.JavaList.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, publicKeyPinCertificates_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (publicKeyPinCertificates_jfieldId == IntPtr.Zero)
					publicKeyPinCertificates_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "publicKeyPinCertificates", "Ljava/util/List;");
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, publicKeyPinCertificates_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Per-instance boolean field, read and written on the Java object behind Handle.
		/// </summary>
		[global::Android.Runtime.Register ("requiresConsent")]
		protected unsafe bool RequiresConsent {
			get {
				if (requiresConsent_jfieldId == IntPtr.Zero)
					requiresConsent_jfieldId = JNIEnv.GetFieldID (class_ref, "requiresConsent", "Z");
				return JNIEnv.GetBooleanField (Handle, requiresConsent_jfieldId);
			}
			set {
				if (requiresConsent_jfieldId == IntPtr.Zero)
					requiresConsent_jfieldId = JNIEnv.GetFieldID (class_ref, "requiresConsent", "Z");
				JNIEnv.SetField (Handle, requiresConsent_jfieldId, value);
			}
		}

		/// <summary>
		/// Read-only static map. The getter wraps the returned local reference in a JavaDictionary
		/// that owns it, and there is no setter.
		/// </summary>
		[global::Android.Runtime.Register ("timedEvents")]
		protected static unsafe global::System.Collections.IDictionary TimedEvents {
			get {
				if (timedEvents_jfieldId == IntPtr.Zero)
					timedEvents_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "timedEvents", "Ljava/util/Map;");
				return global::Android.Runtime.JavaDictionary.FromJniHandle (JNIEnv.GetStaticObjectField (class_ref, timedEvents_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Static field holding a UserData object. Its signature names the Java class with slashes,
		/// as JNI requires.
		/// </summary>
		[global::Android.Runtime.Register ("userData")]
		public static unsafe global::LY.Count.Android.Sdk.UserData UserData {
			get {
				if (userData_jfieldId == IntPtr.Zero)
					userData_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "userData", "Lly/count/android/sdk/UserData;");
				// GetObject maps the Java reference to its managed wrapper type. TransferLocalRef
				// gives that wrapper responsibility for the local reference.
				return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.UserData> (JNIEnv.GetStaticObjectField (class_ref, userData_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (userData_jfieldId == IntPtr.Zero)
					userData_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "userData", "Lly/count/android/sdk/UserData;");
				// JNIEnv.ToLocalJniHandle is used here instead of JavaList.ToLocalJniHandle
				// because the value is already a Java-backed object, not a managed collection.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetStaticField (class_ref, userData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Every ID lookup in the class goes through this property. The first call resolves the
		/// Java class by its slash-separated name, and later calls return the handle cached in
		/// java_class_handle.
		/// </summary>
		internal static IntPtr class_ref {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get {
				return JNIEnv.FindClass ("ly/count/android/sdk/Countly", ref java_class_handle);
			}
		}


		/// <summary>
		/// The Java class that the non-virtual call path dispatches against when the managed object
		/// is a subclass of Countly.
		/// </summary>
		protected override IntPtr ThresholdClass {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each getter. A match means the object is exactly Countly, so
		/// plain virtual dispatch in Java is correct.
		/// </summary>
		protected override global::System.Type ThresholdType {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
			get { return typeof (Countly); }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer value decides whether this wrapper takes
		/// over the javaReference or leaves it to the caller.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE0060:Remove unused parameter", Justification = "This is used in the actual connector")]
		protected Countly (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed path of getAutomaticStarRatingSessionLimit. It is
		/// created once and kept in a static field, so the same delegate is returned on every
		/// request and stays reachable.
		/// </summary>
		static Delegate cb_getAutomaticStarRatingSessionLimit;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on the property below and found by
		/// that name, which is why no C# code calls it directly and the unused-member warning is
		/// suppressed.
		/// </summary>
		static Delegate GetGetAutomaticStarRatingSessionLimitHandler ()
		{
			if (cb_getAutomaticStarRatingSessionLimit == null)
				cb_getAutomaticStarRatingSessionLimit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAutomaticStarRatingSessionLimit);
			return cb_getAutomaticStarRatingSessionLimit;
		}

		/// <summary>
		/// Entry point when Java invokes the method on an object with a managed peer. DoNotTransfer
		/// is used because native__this belongs to the Java caller and must not be released here.
		/// </summary>
		static int n_GetAutomaticStarRatingSessionLimit (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property, so a managed override in a subclass is what Java
			// receives.
			return __this.AutomaticStarRatingSessionLimit;
		}
#pragma warning restore 0169

		static IntPtr id_getAutomaticStarRatingSessionLimit;
		/// <summary>
		/// The attribute records the Java method name, its JNI signature "()I" (no arguments,
		/// returns int) and the handler factory used for the reverse path.
		/// </summary>
		public virtual unsafe int AutomaticStarRatingSessionLimit {
			// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='getAutomaticStarRatingSessionLimit' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAutomaticStarRatingSessionLimit", "()I", "GetGetAutomaticStarRatingSessionLimitHandler")]
			get {
				if (id_getAutomaticStarRatingSessionLimit == IntPtr.Zero)
					id_getAutomaticStarRatingSessionLimit = JNIEnv.GetMethodID (class_ref, "getAutomaticStarRatingSessionLimit", "()I");
				try {

					// For an object whose type is exactly Countly, the call dispatches virtually
					// in Java. For a subclass, say MyCountly overriding this property and calling
					// base, the call goes non-virtually to Countly's Java method. Without that,
					// Java would dispatch to the override again and loop back through
					// n_GetAutomaticStarRatingSessionLimit.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getAutomaticStarRatingSessionLimit);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAutomaticStarRatingSessionLimit", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceID;
#pragma warning disable 0169
		static Delegate GetGetDeviceIDHandler ()
		{
			if (cb_getDeviceID == null)
				cb_getDeviceID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceID);
			return cb_getDeviceID;
		}

		/// <summary>
		/// Converts the managed string to a new Java string and returns it as a local reference,
		/// which becomes the Java caller's return value.
		/// </summary>
		static IntPtr n_GetDeviceID (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.DeviceID);
		}
#pragma warning restore 0169

		static IntPtr id_getDeviceID;
		/// <summary>
		/// Getter with the JNI signature "()Ljava/lang/String;": no arguments, returns a Java
		/// String.
		/// </summary>
		public virtual unsafe string DeviceID {
			// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='getDeviceID' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDeviceID", "()Ljava/lang/String;", "GetGetDeviceIDHandler")]
			get {
				if (id_getDeviceID == IntPtr.Zero)
					id_getDeviceID = JNIEnv.GetMethodID (class_ref, "getDeviceID", "()Ljava/lang/String;");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDeviceID), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDeviceID", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getDeviceIDType;
#pragma warning disable 0169
		static Delegate GetGetDeviceIDTypeHandler ()
		{
			if (cb_getDeviceIDType == null)
				cb_getDeviceIDType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceIDType);
			return cb_getDeviceIDType;
		}

		/// <summary>
		/// Returns the managed enum-like value to Java as a local reference to its underlying Java
		/// object.
		/// </summary>
		static IntPtr n_GetDeviceIDType (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DeviceIDType);
		}
#pragma warning restore 0169

		static IntPtr id_getDeviceIDType;
		/// <summary>
		/// <para>How device ID is managed. </para>
		/// </summary>
		/// <java-name>
		/// getDeviceIDType
		/// </java-name>
		public virtual unsafe global::LY.Count.Android.Sdk.DeviceId.Type DeviceIDType {
			// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='getDeviceIDType' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDeviceIDType", "()Lly/count/android/sdk/DeviceId$Type;", "GetGetDeviceIDTypeHandler")]
			get {
				if (id_getDeviceIDType == IntPtr.Zero)
					id_getDeviceIDType = JNIEnv.GetMethodID (class_ref, "getDeviceIDType", "()Lly/count/android/sdk/DeviceId$Type;");
				try {

					// The returned local reference is mapped to the managed DeviceId.Type wrapper.
					// The nested Java type DeviceId$Type is written with a dollar sign in the JNI
					// signature.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.CallObjectMethod (Handle, id_getDeviceIDType), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDeviceIDType", "()Lly/count/android/sdk/DeviceId$Type;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_hasBeenCalledOnStart;
#pragma warning disable 0169
		static Delegate GetHasBeenCalledOnStartHandler ()
		{
			if (cb_hasBeenCalledOnStart == null)
				cb_hasBeenCalledOnStart = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasBeenCalledOnStart);
			return cb_hasBeenCalledOnStart;
		}

		/// <summary>
		/// Reverse-path bridge: Java gets the managed property value as a plain boolean, so no
		/// reference handling is needed.
		/// </summary>
		static bool n_HasBeenCalledOnStart (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.HasBeenCalledOnStart;
		}
#pragma warning restore 0169

		static IntPtr id_hasBeenCalledOnStart;
		public virtual unsafe bool HasBeenCalledOnStart {
			// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='hasBeenCalledOnStart' and count(parameter)=0]"
			[global::Android.Runtime.Register ("hasBeenCalledOnStart", "()Z", "GetHasBeenCalledOnStartHandler")]
			get {
				// Method ID cached on first read, following the same lazy pattern as the other
				// getters.
				if (id_hasBeenCalledOnStart == IntPtr.Zero)
					id_hasBeenCalledOnStart = JNIEnv.GetMethodID (class_ref, "hasBeenCalledOnStart", "()Z");
				try {

					// The same exact-type check decides between virtual and non-virtual dispatch,
					// so a subclass override calling base reaches the Java implementation.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_hasBeenCalledOnStart);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasBeenCalledOnStart", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isDeviceAppCrawler;
#pragma warning disable 0169
		static Delegate GetIsDeviceAppCrawlerHandler ()
		{
			if (cb_isDeviceAppCrawler == null)
				cb_isDeviceAppCrawler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDeviceAppCrawler);
			return cb_isDeviceAppCrawler;
		}

		/// <summary>
		/// Resolves the managed peer of the Java object without taking ownership, then reads the
		/// possibly overridden property.
		/// </summary>
		static bool n_IsDeviceAppCrawler (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsDeviceAppCrawler;
		}
#pragma warning restore 0169

		static IntPtr id_isDeviceAppCrawler;
		public virtual unsafe bool IsDeviceAppCrawler {
			// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='isDeviceAppCrawler' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isDeviceAppCrawler", "()Z", "GetIsDeviceAppCrawlerHandler")]
			get {
				if (id_isDeviceAppCrawler == IntPtr.Zero)
					id_isDeviceAppCrawler = JNIEnv.GetMethodID (class_ref, "isDeviceAppCrawler", "()Z");
				try {

					// A boolean result comes back through CallBooleanMethod or its non-virtual
					// form and needs no release.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isDeviceAppCrawler);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDeviceAppCrawler", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_isHttpPostForced;
#pragma warning disable 0169
		static Delegate GetIsHttpPostForcedHandler ()
		{
			if (cb_isHttpPostForced == null)
				cb_isHttpPostForced = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHttpPostForced);
			return cb_isHttpPostForced;
		}

		/// <summary>
		/// Bridges a Java call to the managed IsHttpPostForced property, returning its boolean
		/// directly.
		/// </summary>
		static bool n_IsHttpPostForced (IntPtr jnienv, IntPtr native__this)
		{
			Countly __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.Countly> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsHttpPostForced;
		}
#pragma warning restore 0169

		static IntPtr id_isHttpPostForced;
		public virtual unsafe bool IsHttpPostForced {
			// Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='Countly']/method[@name='isHttpPostForced' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isHttpPostForced", "()Z", "GetIsHttpPostForcedHandler")]
			get {
				if (id_isHttpPostForced == IntPtr.Zero)
					id_isHttpPostForced = JNIEnv.GetMethodID (class_ref, "isHttpPostForced", "()Z");
				try {

					// Last getter in the class, following the same pattern: a virtual Java call
					// for an exact Countly, or a non-virtual call against ThresholdClass for
					// subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isHttpPostForced);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isHttpPostForced", "()Z"));
				} finally {
				}
			}
		}
	}
}
