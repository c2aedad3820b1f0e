/*
 * Exposes the Java class DeviceId and its nested enum DeviceId$Type to managed code through JNI.
 * Each wrapper member resolves a JNI method or field ID on first use and keeps it in a static
 * field. It then packs its arguments into a stack-allocated JValue array, calls into Java, and
 * turns returned Java strings and objects back into managed values. For managed subclasses, the
 * Get...Handler factories and n_ callbacks route Java calls of overridden methods into the managed
 * override. The wrappers, in turn, call the Java implementation nonvirtually so that an override
 * calling base does not loop back into itself. The nested Type works the same way on the static
 * fields and methods of the enum class.
 */
using System;
using System.Text;

using Android.Runtime;

namespace LY.Count.Android.Sdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']"
    [global::Android.Runtime.Register ("ly/count/android/sdk/DeviceId", DoNotGenerateAcw=true)]
    public class DeviceId : global::Java.Lang.Object {
        /// <summary>
        /// Holds the Java class reference for DeviceId once it has been looked up; the new modifier
        /// hides the inherited member of the same name, so this type resolves its own Java class
        /// rather than its base class.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                // The handle field is passed by reference so the class reference looked up here is
                // stored in java_class_handle and used by every member below that needs the class.
                return JNIEnv.FindClass ("ly/count/android/sdk/DeviceId", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark where this binding ends and a managed subclass
        /// begins; each wrapper compares the runtime type with ThresholdType to choose between a
        /// virtual and a nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Returns the exact CLR type of this binding, so a managed subclass instance never
        /// compares equal to it.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (DeviceId); }
        }

        /// <summary>
        /// Used when a managed wrapper is built around an existing Java object; transfer states
        /// whether this wrapper takes ownership of javaReference or only refers to it.
        /// </summary>
        protected DeviceId (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached JNI constructor ID for the (CountlyStore, Type) constructor. It is filled on
        /// first use and reused for every later instance of this exact class.
        /// </summary>
        static IntPtr id_ctor_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/constructor[@name='DeviceId' and count(parameter)=2 and parameter[1][@type='ly.count.android.sdk.CountlyStore'] and parameter[2][@type='ly.count.android.sdk.DeviceId.Type']]"
        [Register (".ctor", "(Lly/count/android/sdk/CountlyStore;Lly/count/android/sdk/DeviceId$Type;)V", "")]
        public unsafe DeviceId (global::LY.Count.Android.Sdk.CountlyStore p0, global::LY.Count.Android.Sdk.DeviceId.Type p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java peer is already attached to this instance, so the
            // constructor returns rather than creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // The JNI signature reads as (CountlyStore, DeviceId$Type) returning void and must
            // match the Java constructor exactly for the lookups below to succeed.
            const string __id = "(Lly/count/android/sdk/CountlyStore;Lly/count/android/sdk/DeviceId$Type;)V";
            try {
                // Each JValue holds only the raw handle of its argument, which is why the finally
                // block keeps the managed wrappers reachable until the Java calls have returned.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                // A managed subclass has its own Java class, so the object is created from the
                // subclass type and the signature string instead of the DeviceId constructor ID;
                // otherwise Java would build a plain DeviceId that cannot reach the subclass's
                // overrides.
                if (base.GetType () != typeof (DeviceId)) {
                    // StartCreateInstance allocates the Java object, and TransferLocalRef hands
                    // its local reference to SetHandle, which attaches it to this wrapper;
                    // FinishCreateInstance then runs the Java constructor on that object with the
                    // same arguments.
                    SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (base.GetType (), __id, __args),
                        JniHandleOwnership.TransferLocalRef);
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    // Returning here keeps the plain DeviceId path below from creating a second
                    // Java object.
                    return;
                }

                // The ID is looked up under the JNI constructor name <init> with the same
                // signature as __id, against class_ref rather than the subclass type.
                if (id_ctor_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_ == IntPtr.Zero)
                    id_ctor_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lly/count/android/sdk/CountlyStore;Lly/count/android/sdk/DeviceId$Type;)V");
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_, __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_, __args);
            } finally {
                // Without these calls the collector could finalize p0 or p1 while their raw
                // handles are still in __args and in use by Java.
                global::System.GC.KeepAlive (p0);
                global::System.GC.KeepAlive (p1);
            }
        }

        /// <summary>
        /// Cached JNI constructor ID for the (CountlyStore, String) constructor, filled on the
        /// first direct DeviceId construction and reused after.
        /// </summary>
        static IntPtr id_ctor_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/constructor[@name='DeviceId' and count(parameter)=2 and parameter[1][@type='ly.count.android.sdk.CountlyStore'] and parameter[2][@type='java.lang.String']]"
        [Register (".ctor", "(Lly/count/android/sdk/CountlyStore;Ljava/lang/String;)V", "")]
        public unsafe DeviceId (global::LY.Count.Android.Sdk.CountlyStore p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same early return as the other constructor when a Java peer is already attached.
            if (Handle != IntPtr.Zero)
                return;

            // The managed string is copied into a new Java string whose local reference this
            // constructor owns; it is created before the try block so the finally block can always
            // delete it.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            const string __id = "(Lly/count/android/sdk/CountlyStore;Ljava/lang/String;)V";
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                // Same subclass split as in the other constructor, using the String signature.
                if (base.GetType () != typeof (DeviceId)) {
                    SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (base.GetType (), __id, __args),
                        JniHandleOwnership.TransferLocalRef);
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    return;
                }

                if (id_ctor_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lly/count/android/sdk/CountlyStore;Ljava/lang/String;)V");
                SetHandle (
                    global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_, __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_, __args);
            } finally {
                // Deleting the Java string's local reference on every path, including when the
                // Java constructor throws, keeps repeated construction from filling the local
                // reference table; p1 itself needs no KeepAlive because only its Java copy is in
                // __args.
                JNIEnv.DeleteLocalRef (native_p1);
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Holds the delegate built by GetGetIdHandler so each later request returns the same
        /// instance.
        /// </summary>
        static Delegate cb_getId;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on Id; when a managed subclass overriding Id is bound,
        /// the delegate it returns becomes the native implementation of getId on that subclass's
        /// Java class.
        /// </summary>
        static Delegate GetGetIdHandler ()
        {
            if (cb_getId == null)
                cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
            return cb_getId;
        }

        /// <summary>
        /// Runs when Java calls getId on a subclass instance: it finds the managed peer without
        /// taking over the Java reference, reads the possibly overridden Id, and returns it as a
        /// new Java string whose local reference passes to Java.
        /// </summary>
        static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
        {
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Id);
        }
#pragma warning restore 0169

        static IntPtr id_getId;
        /// <summary>
        /// Virtual so a managed subclass can supply its own id; Java callers then reach that
        /// override through n_GetId.
        /// </summary>
        public virtual string Id {
            // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='getId' and count(parameter)=0]"
            [Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
            get {
                // The getId method ID is resolved against class_ref only the first time the
                // property is read.
                if (id_getId == IntPtr.Zero)
                    id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
                // base.GetType() is used because this class's own GetType returns the Java enum
                // instead of the CLR type. For an exact DeviceId a virtual Java call lets Java
                // dispatch normally; for a subclass the nonvirtual call on ThresholdClass runs the
                // Java DeviceId code, so an override that reads base.Id does not re-enter itself
                // through n_GetId.
                if (base.GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Holds the delegate for changeToDeveloperId, built once by the handler factory below.
        /// </summary>
        static Delegate cb_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on ChangeToDeveloperId and used only when a managed
        /// subclass overrides that method.
        /// </summary>
        static Delegate GetChangeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_Handler ()
        {
            if (cb_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_ == null)
                cb_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ChangeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_);
            return cb_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the store handle and Java string to managed values without taking ownership of
        /// either, calls the possibly overridden ChangeToDeveloperId, and returns its result to
        /// Java as a new local string reference.
        /// </summary>
        static IntPtr n_ChangeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.CountlyStore p0 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.ChangeToDeveloperId (p0, p1));
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for changeToDeveloperId; its signature takes a CountlyStore and a String and
        /// returns a String.
        /// </summary>
        static IntPtr id_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='changeToDeveloperId' and count(parameter)=2 and parameter[1][@type='ly.count.android.sdk.CountlyStore'] and parameter[2][@type='java.lang.String']]"
        [Register ("changeToDeveloperId", "(Lly/count/android/sdk/CountlyStore;Ljava/lang/String;)Ljava/lang/String;", "GetChangeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_Handler")]
        protected virtual unsafe string ChangeToDeveloperId (global::LY.Count.Android.Sdk.CountlyStore p0, string p1)
        {
            // Protected, so only subclasses reach it; the ID is resolved against class_ref on the
            // first call.
            if (id_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_ == IntPtr.Zero)
                id_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "changeToDeveloperId", "(Lly/count/android/sdk/CountlyStore;Ljava/lang/String;)Ljava/lang/String;");
            // Created before the try block so the finally block can always delete the local
            // reference.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                // Unlike Id, the nonvirtual branch here reuses the ID cached from class_ref, which
                // is the same class that ThresholdClass returns for DeviceId.
                if (base.GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass,
                        id_changeToDeveloperId_Lly_count_android_sdk_CountlyStore_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // The returned Java string was already released by GetString through
                // TransferLocalRef; only the argument string's reference is deleted here.
                JNIEnv.DeleteLocalRef (native_p1);
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Holds the delegate for changeToId, built once by the handler factory below.
        /// </summary>
        static Delegate cb_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on ChangeToId and used when a managed subclass overrides
        /// it.
        /// </summary>
        static Delegate GetChangeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_Handler ()
        {
            if (cb_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ == null)
                cb_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ChangeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_);
            return cb_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
        }

        /// <summary>
        /// Wraps the four Java arguments, a Context, a CountlyStore, a DeviceId.Type and a String,
        /// without taking over any reference, then calls the possibly overridden ChangeToId;
        /// nothing is returned to Java.
        /// </summary>
        static void n_ChangeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
        {
            // The managed peer of the Java object is looked up from the raw reference and is not
            // owned by this callback.
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.CountlyStore p1 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.DeviceId.Type p2 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (native_p2, JniHandleOwnership.DoNotTransfer);
            string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
            __this.ChangeToId (p0, p1, p2, p3);
        }
#pragma warning restore 0169

        static IntPtr id_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='changeToId' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='ly.count.android.sdk.CountlyStore'] and parameter[3][@type='ly.count.android.sdk.DeviceId.Type'] and parameter[4][@type='java.lang.String']]"
        [Register ("changeToId", "(Landroid/content/Context;Lly/count/android/sdk/CountlyStore;Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V", "GetChangeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_Handler")]
        public virtual unsafe void ChangeToId (global::Android.Content.Context p0, global::LY.Count.Android.Sdk.CountlyStore p1, global::LY.Count.Android.Sdk.DeviceId.Type p2, string p3)
        {
            // The four-argument method ID is resolved once against class_ref and reused for each
            // exact DeviceId call.
            if (id_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ == IntPtr.Zero)
                id_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "changeToId", "(Landroid/content/Context;Lly/count/android/sdk/CountlyStore;Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V");
            // Only the string needs a new Java object; the Context, store and enum already carry
            // their own handles.
            IntPtr native_p3 = JNIEnv.NewString (p3);
            try {
                // Four slots, in the same order as the JNI signature: context, store, type, then
                // string.
                JValue* __args = stackalloc JValue [4];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                __args [2] = new JValue (p2);
                __args [3] = new JValue (native_p3);
                // Same virtual or nonvirtual split as Id; in the nonvirtual branch the method ID
                // is looked up on ThresholdClass on each call.
                if (base.GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_changeToId_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "changeToId", "(Landroid/content/Context;Lly/count/android/sdk/CountlyStore;Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V"), __args);
            } finally {
                // Deletes the Java string's local reference and keeps the three object arguments
                // alive until the call has returned.
                JNIEnv.DeleteLocalRef (native_p3);
                global::System.GC.KeepAlive (p0);
                global::System.GC.KeepAlive (p1);
                global::System.GC.KeepAlive (p2);
            }
        }

        /// <summary>
        /// Holds the delegate for getType, built once by the handler factory below.
        /// </summary>
        static Delegate cb_getType;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on GetType and used when a managed subclass overrides
        /// it.
        /// </summary>
        static Delegate GetGetTypeHandler ()
        {
            if (cb_getType == null)
                cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
            return cb_getType;
        }

        /// <summary>
        /// Runs when Java calls getType on a subclass instance and hands back a Java object
        /// reference for the enum value.
        /// </summary>
        static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
        {
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // __this.GetType() resolves to the bound getType below, which returns the enum, not
            // System.Object.GetType; ToLocalJniHandle gives Java a new local reference to it.
            return JNIEnv.ToLocalJniHandle (__this.GetType ());
        }
#pragma warning restore 0169

        static IntPtr id_getType;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='getType' and count(parameter)=0]"
        [Register ("getType", "()Lly/count/android/sdk/DeviceId$Type;", "GetGetTypeHandler")]
        public virtual global::LY.Count.Android.Sdk.DeviceId.Type GetType ()
        {
            // This method hides System.Object.GetType for callers holding a DeviceId reference and
            // returns the Java DeviceId.Type value; code in this class that needs the CLR type
            // calls base.GetType() instead.
            if (id_getType == IntPtr.Zero)
                id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Lly/count/android/sdk/DeviceId$Type;");
            // The enum reference returned from Java is wrapped with TransferLocalRef, so the
            // managed wrapper takes over that local reference.
            if (base.GetType () == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Lly/count/android/sdk/DeviceId$Type;")), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Holds the delegate for init, built once by the handler factory below.
        /// </summary>
        static Delegate cb_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on Init and used when a managed subclass overrides it.
        /// </summary>
        static Delegate GetInit_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_ZHandler ()
        {
            if (cb_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z == null)
                cb_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z);
            return cb_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z;
        }

        /// <summary>
        /// The Java boolean arrives as a managed bool, so only the context and store handles need
        /// wrapping before the possibly overridden Init runs.
        /// </summary>
        static void n_Init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.CountlyStore p1 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.Init (p0, p1, p2);
        }
#pragma warning restore 0169

        static IntPtr id_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='init' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='ly.count.android.sdk.CountlyStore'] and parameter[3][@type='boolean']]"
        [Register ("init", "(Landroid/content/Context;Lly/count/android/sdk/CountlyStore;Z)V", "GetInit_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_ZHandler")]
        public virtual unsafe void Init (global::Android.Content.Context p0, global::LY.Count.Android.Sdk.CountlyStore p1, bool p2)
        {
            // The init method ID is resolved once; its signature takes a Context, a CountlyStore
            // and a boolean and returns void.
            if (id_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z == IntPtr.Zero)
                id_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z = JNIEnv.GetMethodID (class_ref, "init", "(Landroid/content/Context;Lly/count/android/sdk/CountlyStore;Z)V");
            try {
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                // The bool is stored by value in its JValue, so it needs no reference cleanup and
                // no KeepAlive.
                __args [2] = new JValue (p2);
                // Same virtual or nonvirtual split as the other wrappers, keeping a subclass
                // override of Init that calls base from looping through Java.
                if (base.GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_init_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Z, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Landroid/content/Context;Lly/count/android/sdk/CountlyStore;Z)V"), __args);
            } finally {
                // No Java string was created for this call, so the finally block only keeps the
                // two object arguments alive.
                global::System.GC.KeepAlive (p0);
                global::System.GC.KeepAlive (p1);
            }
        }

        /// <summary>
        /// Holds the delegate for revertFromDeveloperId, built once by the handler factory below.
        /// </summary>
        static Delegate cb_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on RevertFromDeveloperId and used when a managed
        /// subclass overrides it.
        /// </summary>
        static Delegate GetRevertFromDeveloperId_Lly_count_android_sdk_CountlyStore_Handler ()
        {
            if (cb_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_ == null)
                cb_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_RevertFromDeveloperId_Lly_count_android_sdk_CountlyStore_);
            return cb_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_;
        }

        /// <summary>
        /// Wraps the store handle, calls the possibly overridden RevertFromDeveloperId, and returns
        /// its string to Java as a new local reference.
        /// </summary>
        static IntPtr n_RevertFromDeveloperId_Lly_count_android_sdk_CountlyStore_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.CountlyStore p0 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.RevertFromDeveloperId (p0));
        }
#pragma warning restore 0169

        static IntPtr id_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='revertFromDeveloperId' and count(parameter)=1 and parameter[1][@type='ly.count.android.sdk.CountlyStore']]"
        [Register ("revertFromDeveloperId", "(Lly/count/android/sdk/CountlyStore;)Ljava/lang/String;", "GetRevertFromDeveloperId_Lly_count_android_sdk_CountlyStore_Handler")]
        protected virtual unsafe string RevertFromDeveloperId (global::LY.Count.Android.Sdk.CountlyStore p0)
        {
            // Protected, so only subclasses reach it; the ID is resolved once against class_ref.
            if (id_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_ == IntPtr.Zero)
                id_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_ = JNIEnv.GetMethodID (class_ref, "revertFromDeveloperId", "(Lly/count/android/sdk/CountlyStore;)Ljava/lang/String;");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // The Java string result is converted by GetString, which also releases its local
                // reference because of TransferLocalRef.
                if (base.GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_revertFromDeveloperId_Lly_count_android_sdk_CountlyStore_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "revertFromDeveloperId", "(Lly/count/android/sdk/CountlyStore;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // The only argument is an object handle, so keeping the store alive is the only
                // cleanup needed.
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Holds the delegate for setId, built once by the handler factory below.
        /// </summary>
        static Delegate cb_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SetId and used when a managed subclass overrides it.
        /// </summary>
        static Delegate GetSetId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_Handler ()
        {
            if (cb_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ == null)
                cb_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_);
            return cb_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
        }

        /// <summary>
        /// Wraps the enum handle and converts the Java string without taking ownership, then calls
        /// the possibly overridden SetId.
        /// </summary>
        static void n_SetId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.DeviceId.Type p0 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SetId (p0, p1);
        }
#pragma warning restore 0169

        static IntPtr id_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='setId' and count(parameter)=2 and parameter[1][@type='ly.count.android.sdk.DeviceId.Type'] and parameter[2][@type='java.lang.String']]"
        [Register ("setId", "(Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V", "GetSetId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_Handler")]
        protected virtual unsafe void SetId (global::LY.Count.Android.Sdk.DeviceId.Type p0, string p1)
        {
            // Protected, so only subclasses reach it; the setId ID is resolved once against
            // class_ref.
            if (id_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ == IntPtr.Zero)
                id_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setId", "(Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V");
            // The id string is copied into a Java string owned by this method and deleted in the
            // finally block.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                // Same virtual or nonvirtual split; in the nonvirtual branch the method ID is
                // looked up on ThresholdClass on each call.
                if (base.GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setId_Lly_count_android_sdk_DeviceId_Type_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setId", "(Lly/count/android/sdk/DeviceId$Type;Ljava/lang/String;)V"), __args);
            } finally {
                // Releases the Java copy of p1 on every path and keeps the enum wrapper alive
                // until setId has returned.
                JNIEnv.DeleteLocalRef (native_p1);
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Holds the delegate for switchToIdType, built once by the handler factory below.
        /// </summary>
        static Delegate cb_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_;
        #pragma warning disable 0169
        /// <summary>
        /// Named in the Register attribute on SwitchToIdType and used when a managed subclass
        /// overrides it.
        /// </summary>
        static Delegate GetSwitchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Handler ()
        {
            if (cb_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_ == null)
                cb_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SwitchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_);
            return cb_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_;
        }

        /// <summary>
        /// Wraps the enum, context and store handles in the Java argument order, then calls the
        /// possibly overridden SwitchToIdType.
        /// </summary>
        static void n_SwitchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::LY.Count.Android.Sdk.DeviceId __this = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.DeviceId.Type p0 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::LY.Count.Android.Sdk.CountlyStore p2 = global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.CountlyStore> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.SwitchToIdType (p0, p1, p2);
        }
#pragma warning restore 0169

        static IntPtr id_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId']/method[@name='switchToIdType' and count(parameter)=3 and parameter[1][@type='ly.count.android.sdk.DeviceId.Type'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='ly.count.android.sdk.CountlyStore']]"
        [Register ("switchToIdType", "(Lly/count/android/sdk/DeviceId$Type;Landroid/content/Context;Lly/count/android/sdk/CountlyStore;)V", "GetSwitchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_Handler")]
        protected virtual unsafe void SwitchToIdType (global::LY.Count.Android.Sdk.DeviceId.Type p0, global::Android.Content.Context p1, global::LY.Count.Android.Sdk.CountlyStore p2)
        {
            // Protected; the ID is resolved once, and here the type comes first, ahead of the
            // context and store, unlike in ChangeToId.
            if (id_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_ == IntPtr.Zero)
                id_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_ = JNIEnv.GetMethodID (class_ref, "switchToIdType", "(Lly/count/android/sdk/DeviceId$Type;Landroid/content/Context;Lly/count/android/sdk/CountlyStore;)V");
            try {
                // Three object arguments, with no string to convert, so no local reference has to
                // be deleted afterwards.
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                __args [2] = new JValue (p2);
                // Same virtual or nonvirtual split as the other wrappers.
                if (base.GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_switchToIdType_Lly_count_android_sdk_DeviceId_Type_Landroid_content_Context_Lly_count_android_sdk_CountlyStore_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "switchToIdType", "(Lly/count/android/sdk/DeviceId$Type;Landroid/content/Context;Lly/count/android/sdk/CountlyStore;)V"), __args);
            } finally {
                // Keeps all three wrappers alive until the Java call returns, since __args holds
                // only their raw handles.
                global::System.GC.KeepAlive (p0);
                global::System.GC.KeepAlive (p1);
                global::System.GC.KeepAlive (p2);
            }
        }



        // Metadata.xml XPath class reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId.Type']"
        [global::Android.Runtime.Register ("ly/count/android/sdk/DeviceId$Type", DoNotGenerateAcw=true)]
        public sealed class Type : global::Java.Lang.Enum {


            /// <summary>
            /// Cached static field ID for ADVERTISING_ID; each constant getter resolves its field
            /// once, then reads the static field from Java on every access.
            /// </summary>
            static IntPtr ADVERTISING_ID_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId.Type']/field[@name='ADVERTISING_ID']"
            [Register ("ADVERTISING_ID")]
            public static global::LY.Count.Android.Sdk.DeviceId.Type AdvertisingId {
                get {
                    if (ADVERTISING_ID_jfieldId == IntPtr.Zero)
                        ADVERTISING_ID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ADVERTISING_ID", "Lly/count/android/sdk/DeviceId$Type;");
                    // GetStaticObjectField returns a new local reference to the constant, and
                    // GetObject with TransferLocalRef wraps it and takes over that reference.
                    return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.GetStaticObjectField (class_ref, ADVERTISING_ID_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached static field ID for DEVELOPER_SUPPLIED, filled on the first read of
            /// DeveloperSupplied.
            /// </summary>
            static IntPtr DEVELOPER_SUPPLIED_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId.Type']/field[@name='DEVELOPER_SUPPLIED']"
            [Register ("DEVELOPER_SUPPLIED")]
            public static global::LY.Count.Android.Sdk.DeviceId.Type DeveloperSupplied {
                get {
                    if (DEVELOPER_SUPPLIED_jfieldId == IntPtr.Zero)
                        DEVELOPER_SUPPLIED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVELOPER_SUPPLIED", "Lly/count/android/sdk/DeviceId$Type;");
                    // Read and wrapped the same way as AdvertisingId.
                    return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.GetStaticObjectField (class_ref, DEVELOPER_SUPPLIED_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Cached static field ID for OPEN_UDID, filled on the first read of OpenUdid.
            /// </summary>
            static IntPtr OPEN_UDID_jfieldId;

            // Metadata.xml XPath field reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId.Type']/field[@name='OPEN_UDID']"
            [Register ("OPEN_UDID")]
            public static global::LY.Count.Android.Sdk.DeviceId.Type OpenUdid {
                get {
                    if (OPEN_UDID_jfieldId == IntPtr.Zero)
                        OPEN_UDID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OPEN_UDID", "Lly/count/android/sdk/DeviceId$Type;");
                    // Read and wrapped the same way as the other two constants.
                    return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.GetStaticObjectField (class_ref, OPEN_UDID_jfieldId), JniHandleOwnership.TransferLocalRef);
                }
            }

        /// <summary>
        /// The enum keeps its own class handle; within Type, class_ref refers to DeviceId$Type, so
        /// the static field lookups above resolve on the enum class and not on the outer DeviceId.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("ly/count/android/sdk/DeviceId$Type", ref java_class_handle);
            }
        }

        /// <summary>
        /// Type is sealed, so its runtime type always equals ThresholdType, and no managed subclass
        /// can override its Java behavior.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (Type); }
        }

        /// <summary>
        /// Internal, so code outside this assembly cannot create enum values; instances come from
        /// the constant getters, ValueOf and Values, each of which wraps an existing Java constant.
        /// </summary>
        internal Type (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_valueOf_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId.Type']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("valueOf", "(Ljava/lang/String;)Lly/count/android/sdk/DeviceId$Type;", "")]
        public static unsafe global::LY.Count.Android.Sdk.DeviceId.Type ValueOf (string p0)
        {
            // Static methods are looked up with GetStaticMethodID on the enum class, once per
            // process run.
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lly/count/android/sdk/DeviceId$Type;");
            // The name is copied into a Java string owned here and deleted in the finally block,
            // even if valueOf throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // Java's enum valueOf accepts only an exact constant name, for example "OPEN_UDID"
                // and not "OpenUdid", and throws for any other name.
                return global::Java.Lang.Object.GetObject<global::LY.Count.Android.Sdk.DeviceId.Type> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        static IntPtr id_values;
        // Metadata.xml XPath method reference: path="/api/package[@name='ly.count.android.sdk']/class[@name='DeviceId.Type']/method[@name='values' and count(parameter)=0]"
        [Register ("values", "()[Lly/count/android/sdk/DeviceId$Type;", "")]
        public static unsafe global::LY.Count.Android.Sdk.DeviceId.Type[] Values ()
        {
            // The values method ID is resolved once against the enum class.
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lly/count/android/sdk/DeviceId$Type;");
            // GetArray copies the returned Java array into a new managed Type[], wrapping each
            // element, and TransferLocalRef releases the array's local reference, so changing the
            // managed array has no effect on the Java side.
            return (global::LY.Count.Android.Sdk.DeviceId.Type[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::LY.Count.Android.Sdk.DeviceId.Type));
        }

        }
    }
}
