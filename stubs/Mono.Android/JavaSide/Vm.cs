// Stand-in for the Java VM under Xamarin.Android: an in-process table of Java-side objects keyed by handle, their classes, and the dispatch of JNI member ids to them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace JavaSide {

	// An object on the Java side; its Call answers the instance members of its class by member id.
	class JObject {
		readonly string className;
		JClass klass;
		internal readonly WeakReference<IJavaObject> Peer = new WeakReference<IJavaObject> (null);

		public JObject (string className) { this.className = className; }
		public JClass Class => klass ??= Vm.Class (className);
		public virtual object Call (string id, object [] args) => throw Vm.NoSuch (Class.Name, id);
		public override string ToString () => Class.Name.Replace ('/', '.') + "@" + GetHashCode ().ToString ("x");
	}

	sealed class JClass : JObject {
		public readonly string Name;
		public readonly JClass Super;
		readonly string [] interfaces;
		public Func<JObject> New;                           // the "()V" constructor
		public Func<string, object [], object> Methods;     // static methods by member id
		public readonly Dictionary<string, object> Fields = new Dictionary<string, object> ();  // static fields by member id

		public JClass (string name, JClass super, string [] interfaces) : base ("java/lang/Class")
		{
			Name = name; Super = super; this.interfaces = interfaces ?? Array.Empty<string> ();
		}

		public bool Is (string name)
		{
			for (var k = this; k != null; k = k.Super)
				if (k.Name == name || Array.IndexOf (k.interfaces, name) >= 0)
					return true;
			return false;
		}
	}

	sealed class JString : JObject {
		public readonly string Value;
		public JString (string value) : base ("java/lang/String") { Value = value; }
		public override string ToString () => Value;
	}

	sealed class JArray : JObject {
		public readonly Array Items;
		public JArray (int [] items) : base ("[I") { Items = items; }
	}

	sealed class JList : JObject {
		public readonly List<JObject> Items;
		public JList (List<JObject> items) : base ("java/util/ArrayList") { Items = items; }
	}

	sealed class JEnum : JObject {
		public readonly string Name;
		public JEnum (string className, string name) : base (className) { Name = name; }
		public override string ToString () => Name;
	}

	sealed class JThrowable : JObject {
		public readonly string Message;
		public JThrowable (string className, string message = null) : base (className) { Message = message; }
	}

	// A Java exception on its way out of the Java side.
	sealed class JavaThrow : Exception {
		public readonly JThrowable Throwable;
		public JavaThrow (string className, string message) : base (message) { Throwable = new JThrowable (className, message); }
	}

	static class Vm {
		static readonly ConcurrentDictionary<IntPtr, JObject> refs = new ConcurrentDictionary<IntPtr, JObject> ();
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass> ();
		static long next;

		static Vm ()
		{
			Define ("java/lang/Object", null);
			Define ("java/lang/Class", "java/lang/Object");
			Define ("java/lang/String", "java/lang/Object");
			Define ("java/lang/Enum", "java/lang/Object");
			Define ("java/util/ArrayList", "java/lang/Object", "java/util/List");
			Define ("[I", "java/lang/Object");
			Define ("java/lang/Throwable", "java/lang/Object");
			Define ("java/lang/Error", "java/lang/Throwable");
			Define ("java/lang/NoSuchMethodError", "java/lang/Error");
			Define ("java/lang/NoSuchFieldError", "java/lang/Error");
			Define ("java/lang/Exception", "java/lang/Throwable");
			Define ("java/lang/RuntimeException", "java/lang/Exception");
			foreach (var name in new [] { "IllegalArgumentException", "NullPointerException", "ClassCastException" })
				Define ("java/lang/" + name, "java/lang/RuntimeException");
			AndroidSide.Define ();
			CardPayment.Define ();
		}

		public static JClass Define (string name, string super, params string [] interfaces)
			=> classes [name] = new JClass (name, super == null ? null : classes [super], interfaces);

		public static JClass Class (string name)
			=> classes.TryGetValue (name, out var k) ? k : throw new InvalidOperationException ($"No Java class '{name}' on the stand-in Java side.");

		public static IntPtr NewRef (JObject o)
		{
			if (o == null)
				return IntPtr.Zero;
			var handle = new IntPtr (Interlocked.Increment (ref next));
			refs [handle] = o;
			return handle;
		}

		public static JObject Get (IntPtr handle) => handle != IntPtr.Zero && refs.TryGetValue (handle, out var o) ? o : null;
		public static void Delete (IntPtr handle) => refs.TryRemove (handle, out _);
		public static T Of<T> (IJavaObject peer) where T : JObject => peer == null ? null : (T) Get (peer.Handle);

		// A returned value as a new reference: a string becomes a java.lang.String.
		public static JniObjectReference Ref (object value) => new JniObjectReference (NewRef (value is string s ? new JString (s) : (JObject) value));

		// Binds a peer to the object behind a handle: it keeps a transferred reference or makes its own.
		// The object's first live peer is the one later lookups give back.
		public static IntPtr Attach (IJavaObject peer, IntPtr handle, JniHandleOwnership transfer)
		{
			var o = Get (handle) ?? throw new ArgumentException ($"No Java object has handle {handle}.");
			lock (o) {
				if (!o.Peer.TryGetTarget (out var p) || p.Handle == IntPtr.Zero)
					o.Peer.SetTarget (peer);
			}
			return transfer == JniHandleOwnership.DoNotTransfer ? NewRef (o) : handle;
		}

		public static void Detach (IJavaObject peer, IntPtr handle)
		{
			if (Get (handle) is JObject o)
				lock (o) {
					if (o.Peer.TryGetTarget (out var p) && p == peer)
						o.Peer.SetTarget (null);
				}
			Delete (handle);
		}

		// The managed peer of the object behind a handle: its live peer where that is of the wanted type, else a new one of the type the TypeManager picks.
		public static object Peer (IntPtr handle, JniHandleOwnership transfer, Type wanted)
		{
			var o = Get (handle);
			if (o == null)
				return null;
			lock (o) {
				if (o.Peer.TryGetTarget (out var p) && p.Handle != IntPtr.Zero && wanted.IsInstanceOfType (p)) {
					if (transfer != JniHandleOwnership.DoNotTransfer)
						Delete (handle);
					return p;
				}
				return TypeManager.CreateInstance (handle, transfer, TypeManager.PeerType (o.Class, wanted));
			}
		}

		public static T ToPeer<T> (JObject o) where T : class, IJavaObject
			=> Java.Lang.Object.GetObject<T> (NewRef (o), JniHandleOwnership.TransferLocalRef);

		public static JObject New (string className, string signature)
		{
			var k = Class (className);
			return signature == "()V" && k.New != null ? k.New () : throw Rethrow (NoSuch (className, "<init>." + signature));
		}

		// Runs a member on the Java side; a Java exception thrown there reaches the caller as its managed peer.
		public static unsafe object Invoke (IJavaObject self, string className, string id, JniArgumentValue* args)
		{
			try {
				var a = Args (id, args);
				if (self != null)
					return (Get (self.Handle) ?? throw Throw ("java/lang/NullPointerException", null)).Call (id, a);
				var k = Class (className);
				if (id.Contains ('('))
					return k.Methods != null ? k.Methods (id, a) : throw NoSuch (className, id);
				return k.Fields.TryGetValue (id, out var v) ? v : throw NoSuch (className, id);
			} catch (JavaThrow t) {
				throw Rethrow (t);
			}
		}

		static System.Exception Rethrow (JavaThrow t) => (System.Exception) Peer (NewRef (t.Throwable), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Throwable));

		// The arguments as the member's JNI signature types them: Z bool, I int, a string as string, any other object as its JObject.
		static unsafe object [] Args (string id, JniArgumentValue* args)
		{
			var list = new List<object> ();
			int i = id.IndexOf ('(');
			if (i < 0)
				return list.ToArray ();
			while (id [++i] != ')') {
				char kind = id [i];
				while (id [i] == '[')
					i++;
				if (id [i] == 'L')
					i = id.IndexOf (';', i);
				long v = args [list.Count].Value;
				list.Add (kind == 'Z' ? v != 0 : kind == 'I' ? (int) v : Get ((IntPtr) v) is JString s ? s.Value : (object) Get ((IntPtr) v));
			}
			return list.ToArray ();
		}

		public static JavaThrow Throw (string className, string message) => new JavaThrow (className, message);

		public static JavaThrow NoSuch (string className, string id)
			=> Throw (id.Contains ('(') ? "java/lang/NoSuchMethodError" : "java/lang/NoSuchFieldError", className + "." + id);

		// An argument that Java code would use: null gives a NullPointerException, another type a ClassCastException.
		public static T Arg<T> (object value) where T : class
			=> value as T ?? throw (value == null ? Throw ("java/lang/NullPointerException", null) : Throw ("java/lang/ClassCastException", value.ToString ()));
	}
}
