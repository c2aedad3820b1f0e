// Stand-in for Mono.Android's Java VM bridge (Android.Runtime.JNIEnv and Java.Lang.Object handles):
// no Java runs here. A table keeps the Java objects (strings, arrays, maps, lists, objects of a
// class) behind handles; each call that reaches Java is recorded in JNIEnv.Calls and answers the
// return type's default, or an object of the class its signature names (one per static method).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        /// <summary>
        /// This stub does nothing, whereas Mono.Android copies the app's resource ids into the
        /// Resource classes of referenced libraries.
        /// </summary>
        public static void UpdateIdValues() { }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] bool z;
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] float f;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JValue(bool value) : this() { z = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }

        // The value as the JNI type letter of a signature reads it.
        internal object As(char type) => type switch
        {
            'Z' => z, 'I' => i, 'J' => j, 'F' => f, 'D' => d,
            'B' => (sbyte)i, 'C' => (char)i, 'S' => (short)i,
            _ => JNIEnv.Value(l),
        };
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// This stub returns the delegate unwrapped, whereas Mono.Android wraps it so that a
        /// managed exception becomes a Java one at the boundary.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>A call that reached Java: the class that declares the method, its name and
    /// signature, the object it was made on (null for static ones) and the argument values.</summary>
    public sealed class JavaCall
    {
        public string Class { get; internal set; }
        public string Method { get; internal set; }
        public string Signature { get; internal set; }
        public object Target { get; internal set; }
        public object[] Args { get; internal set; }

        public override string ToString() => $"{Class}.{Method}{Signature}({string.Join(", ", Args.Select(Show))})";

        static string Show(object a) => a switch
        {
            null => "null",
            string s => "\"" + s + "\"",
            IDictionary m => "{" + string.Join(", ", m.Keys.Cast<object>().Select(k => k + "=" + m[k])) + "}",
            IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]",
            _ => a.ToString(),
        };
    }

    public static unsafe class JNIEnv
    {
        sealed class Entry
        {
            public string Class;
            public object Value;
            public IJavaObject Peer;
            public readonly Dictionary<IntPtr, IntPtr> Fields = new Dictionary<IntPtr, IntPtr>();
            public override string ToString() => Class.Replace('/', '.') + "@" + GetHashCode().ToString("x");
        }

        sealed class Member
        {
            public string Class, Name, Signature;
        }

        static readonly object sync = new object();
        static readonly Dictionary<IntPtr, Entry> objects = new Dictionary<IntPtr, Entry>();
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly List<Member> members = new List<Member>();
        static readonly Dictionary<IntPtr, IntPtr> statics = new Dictionary<IntPtr, IntPtr>();
        static readonly List<JavaCall> calls = new List<JavaCall>();
        static long next;

        /// <summary>Every call that reached Java so far, oldest first.</summary>
        public static JavaCall[] Calls { get { lock (sync) return calls.ToArray(); } }

        /// <summary>Raised after each call that reaches Java (the host logs them).</summary>
        public static event Action<JavaCall> Called;

        static IntPtr Add(string javaClass, object value, IJavaObject peer = null)
        {
            lock (sync)
            {
                var handle = new IntPtr(++next);
                objects[handle] = new Entry { Class = javaClass, Value = value, Peer = peer };
                return handle;
            }
        }

        static Entry Get(IntPtr handle)
        {
            lock (sync)
                return objects.TryGetValue(handle, out var e) ? e : null;
        }

        // What a handle stands for, as a record shows it: the managed peer, else the string, array,
        // map or list, else the Java object itself.
        internal static object Value(IntPtr handle)
        {
            var e = Get(handle);
            if (e == null) return null;
            if (e.Peer != null) return e.Peer;
            return e.Value switch
            {
                IDictionary m => new Dictionary<object, object>(m.Keys.Cast<object>().ToDictionary(k => k, k => m[k])),
                Array a => a.Clone(),
                IList l => l.Cast<object>().ToList(),
                null => e,
                var v => v,
            };
        }

        internal static IntPtr Register(IJavaObject peer) => Add(ClassOf(peer.GetType()), null, peer);

        internal static void Bind(IntPtr handle, IJavaObject peer)
        {
            var e = Get(handle);
            if (e != null && e.Peer == null) e.Peer = peer;
        }

        internal static IJavaObject PeerOf(IntPtr handle) => Get(handle)?.Peer;

        static string ClassOf(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute r && r.Name.Contains('/'))
                    return r.Name;
            return "java/lang/Object";
        }

        public static IntPtr FindClass(string classname)
        {
            lock (sync)
            {
                if (!classes.TryGetValue(classname, out var h))
                    classes[classname] = h = Add("java/lang/Class", classname);
                return h;
            }
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(classname);
            return cachedJniClassHandle;
        }

        static IntPtr Id(IntPtr jclass, string name, string sig)
        {
            lock (sync)
            {
                // Each lookup adds a new member, even for a name and signature already seen. So
                // the same method looked up twice gets two ids, and a static method's cached
                // object is kept per id. Real JNI gives the same id each time.
                members.Add(new Member { Class = Get(jclass)?.Value as string, Name = name, Signature = sig });
                return new IntPtr(members.Count);
            }
        }

        static Member MemberOf(IntPtr id)
        {
            lock (sync) return members[(int)id - 1];
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => Id(kls, name, signature);
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) => Id(kls, name, signature);
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) => Id(kls, name, signature);
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) => Id(kls, name, signature);

        // Records the call and answers its return type's default.
        static IntPtr Call(IntPtr target, IntPtr methodId, JValue* args, bool isStatic = false)
        {
            var m = MemberOf(methodId);
            var types = ParameterTypes(m.Signature);
            var values = new object[types.Count];
            for (var i = 0; i < values.Length; i++)
                values[i] = args[i].As(types[i][0]);
            var call = new JavaCall { Class = m.Class, Method = m.Name, Signature = m.Signature, Target = isStatic ? null : Value(target), Args = values };
            lock (sync) calls.Add(call);
            Called?.Invoke(call);
            var ret = m.Signature.Substring(m.Signature.IndexOf(')') + 1);
            if (!isStatic || (ret[0] != 'L' && ret[0] != '[')) return NewOf(ret);
            lock (sync)
            {
                // A static method gives the same object each time (Countly.sharedInstance()).
                var key = new IntPtr(-(long)methodId);
                if (!statics.TryGetValue(key, out var h)) statics[key] = h = NewOf(ret);
                return h;
            }
        }

        static List<string> ParameterTypes(string signature)
        {
            var list = new List<string>();
            for (var i = 1; signature[i] != ')';)
            {
                var start = i;
                while (signature[i] == '[') i++;
                i = signature[i] == 'L' ? signature.IndexOf(';', i) + 1 : i + 1;
                list.Add(signature.Substring(start, i - start));
            }
            return list;
        }

        // A new Java object of a type from a signature; zero for a primitive or void.
        static IntPtr NewOf(string type)
        {
            if (type[0] == '[') return Add(type, Array.CreateInstance(type == "[Ljava/lang/String;" ? typeof(string) : typeof(object), 0));
            if (type[0] != 'L') return IntPtr.Zero;
            var name = type.Substring(1, type.Length - 2);
            return name switch
            {
                "java/lang/String" => Add(name, ""),
                "java/util/Map" or "java/util/HashMap" => Add(name, new Dictionary<object, object>()),
                "java/util/List" or "java/util/ArrayList" or "java/util/Collection" => Add(name, new List<object>()),
                _ => Add(name, null),
            };
        }

        /// <summary>
        /// Every boolean or int call answers false or zero here, whatever the Java method would
        /// return.
        /// </summary>
        static T Primitive<T>(IntPtr target, IntPtr id, JValue* args, bool isStatic = false)
        {
            Call(target, id, args, isStatic);
            return default;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) => Call(jclass, jmethod, null, true);
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jclass, jmethod, parms, true);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) => Call(jclass, jmethod, null, true);
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) => Call(jclass, jmethod, parms, true);
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => Primitive<bool>(jobject, jmethod, null);
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Primitive<bool>(jobject, jmethod, parms);
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Primitive<bool>(jobject, jmethod, null);
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Primitive<bool>(jobject, jmethod, parms);
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => Primitive<int>(jobject, jmethod, null);
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Primitive<int>(jobject, jmethod, parms);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) => Primitive<int>(jobject, jmethod, null);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Primitive<int>(jobject, jmethod, parms);

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature) => StartCreateInstance(type, jniCtorSignature, null);
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId) => StartCreateInstance(jclass, constructorId, null);
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId) { }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
        {
            var kls = FindClass(ClassOf(type));
            return StartCreateInstance(kls, GetMethodID(kls, "<init>", jniCtorSignature), constructorParameters);
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            Call(jclass, constructorId, constructorParameters, true);
            // The new object is made with no fields set and the constructor call is only recorded,
            // since FinishCreateInstance does nothing. In Mono.Android, Start only allocates the
            // object and Finish runs the constructor.
            return Add((string)Get(jclass).Value, null);
        }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }

        /// <summary>
        /// The first read makes a default object of the field's type (an empty string, map, list or
        /// array, else a bare object), and later reads give that same handle.
        /// </summary>
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
        {
            lock (sync)
            {
                if (!statics.TryGetValue(jfieldID, out var h))
                    statics[jfieldID] = h = NewOf(MemberOf(jfieldID).Signature);
                return h;
            }
        }

        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) { lock (sync) statics[jfieldID] = val; }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, bool val) { lock (sync) statics[jfieldID] = new IntPtr(val ? 1 : 0); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, bool val) { lock (sync) Get(jobject).Fields[jfieldID] = new IntPtr(val ? 1 : 0); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) { lock (sync) Get(jobject).Fields[jfieldID] = val; }
        public static bool GetBooleanField(IntPtr jobject, IntPtr jfieldID) { lock (sync) return Get(jobject).Fields.TryGetValue(jfieldID, out var v) && v != IntPtr.Zero; }
        public static bool GetStaticBooleanField(IntPtr jclass, IntPtr jfieldID) { lock (sync) return statics.TryGetValue(jfieldID, out var v) && v != IntPtr.Zero; }

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : Add("java/lang/String", text);

        /// <summary>
        /// The ownership argument is ignored, so the handle is not freed, whereas Mono.Android
        /// deletes a transferred local reference after reading it.
        /// </summary>
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => Get(value)?.Value as string;

        public static IntPtr NewArray(string[] array) => array == null ? IntPtr.Zero : Add("[Ljava/lang/String;", (string[])array.Clone());

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            if (!(Get(array_ptr)?.Value is Array source)) return null;
            var copy = Array.CreateInstance(element_type, source.Length);
            Array.Copy(source, copy, source.Length);
            return copy;
        }

        public static void CopyArray(IntPtr src, Array dest)
        {
            if (Get(src)?.Value is Array a) Array.Copy(a, dest, Math.Min(a.Length, dest.Length));
        }

        public static void CopyArray(Array src, IntPtr dest)
        {
            if (Get(dest)?.Value is Array a) Array.Copy(src, a, Math.Min(a.Length, src.Length));
        }

        internal static IntPtr NewMap(IDictionary map) => map == null ? IntPtr.Zero : Add("java/util/HashMap", new Dictionary<object, object>(map.Keys.Cast<object>().ToDictionary(k => k, k => map[k])));
        internal static IntPtr NewList(IEnumerable list) => list == null ? IntPtr.Zero : Add("java/util/ArrayList", list.Cast<object>().ToList());
        internal static object ValueOf(IntPtr handle) => Get(handle)?.Value;

        /// <summary>
        /// This stub returns the object's own handle, whereas Mono.Android makes a new local
        /// reference.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        /// <summary>Frees a local reference; objects with a managed peer stay.</summary>
        public static void DeleteLocalRef(IntPtr jobject)
        {
            lock (sync)
                if (objects.TryGetValue(jobject, out var e) && e.Peer == null && !classes.ContainsValue(jobject) && !statics.ContainsValue(jobject))
                    objects.Remove(jobject);
        }
    }

    public class JavaList : Java.Lang.Object
    {
        /// <summary>
        /// This stub gives the stored list itself, so changes made to it show in later reads of the
        /// handle. Mono.Android instead gives a JavaList wrapping the Java object.
        /// </summary>
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JNIEnv.ValueOf(handle) as IList;
        public static IntPtr ToLocalJniHandle(IList items) => JNIEnv.NewList(items);
    }

    public class JavaList<T> : JavaList
    {
        public static IntPtr ToLocalJniHandle(IList<T> items) => JNIEnv.NewList(items);
        public static new IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (JNIEnv.ValueOf(handle) as IList)?.Cast<T>().ToList();
    }

    public class JavaCollection : Java.Lang.Object
    {
        public static ICollection FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JNIEnv.ValueOf(handle) as ICollection;
    }

    public class JavaCollection<T> : JavaCollection
    {
        public static IntPtr ToLocalJniHandle(ICollection<T> items) => JNIEnv.NewList(items);
        public static new ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (JNIEnv.ValueOf(handle) as IList)?.Cast<T>().ToList();
    }

    public class JavaDictionary : Java.Lang.Object
    {
        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JNIEnv.ValueOf(handle) as IDictionary;
    }

    public class JavaDictionary<K, V> : JavaDictionary
    {
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => dictionary == null ? IntPtr.Zero : JNIEnv.NewMap(dictionary.ToDictionary(p => p.Key, p => p.Value));
        public static new IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
            (JNIEnv.ValueOf(handle) as IDictionary)?.Keys.Cast<object>().ToDictionary(k => (K)k, k => (V)((IDictionary)JNIEnv.ValueOf(handle))[k]);
    }
}

namespace Java.Lang
{
    using Android.Runtime;

    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject
    {
        IntPtr handle;

        public Object() { }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero) SetHandle(handle, transfer);
        }

        /// <summary>The Java object behind this peer; one is made on first use for an object the app
        /// created.</summary>
        public IntPtr Handle => handle != IntPtr.Zero ? handle : handle = JNIEnv.Register(this);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            JNIEnv.Bind(value, this);
        }

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object");
        protected virtual System.Type ThresholdType => typeof(Object);

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);

        /// <summary>The peer of a handle: the one already bound to it, else a new one of type T.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero) return null;
            if (JNIEnv.PeerOf(handle) is IJavaObject peer) return (T)peer;
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        /// <summary>
        /// This stub does nothing, whereas Mono.Android releases the Java reference the peer holds.
        /// </summary>
        public virtual void Dispose() { }
    }

    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        Class(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        IntPtr handle;
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        /// <summary>
        /// The message is not read from the Java object here, so Message stays the default .NET
        /// message.
        /// </summary>
        protected Throwable(IntPtr javaReference, JniHandleOwnership transfer) { handle = javaReference; }
        public IntPtr Handle => handle != IntPtr.Zero ? handle : handle = JNIEnv.Register(this);
        public void Dispose() { }
    }

    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        protected Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Java.Interop
{
    using Android.Runtime;

    public static class JavaObjectExtensions
    {
        /// <summary>
        /// This stub makes a plain cast, which throws InvalidCastException when the object is not
        /// already a TResult. Mono.Android makes a new peer of TResult for the same Java object.
        /// </summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => (TResult)instance;
    }
}
