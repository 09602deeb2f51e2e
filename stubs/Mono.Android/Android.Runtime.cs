// Stand-in for Xamarin.Android's Android.Runtime (Mono.Android): Register, JNIEnv, the peer members and the list and array wrappers that the binding calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Java.Interop;
using JavaSide;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) { Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
	}

	public static class JNIEnv {
		static readonly object gate = new object ();
		static readonly HashSet<Assembly> registered = new HashSet<Assembly> ();
		static volatile bool started;
		static bool starting;

		// Starts the runtime as Xamarin.Android does: each assembly's Java.Interop.__TypeRegistrations.RegisterPackages
		// runs once, for the assemblies loaded now and for those loaded later. Lookups start it by themselves.
		public static void Initialize ()
		{
			if (started)
				return;
			lock (gate) {
				if (starting)
					return;
				starting = true;
				AppDomain.CurrentDomain.AssemblyLoad += (s, e) => Register (e.LoadedAssembly);
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
					Register (a);
				started = true;
			}
		}

		static void Register (Assembly assembly)
		{
			lock (gate) {
				if (registered.Add (assembly))
					assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (null, null);
			}
		}

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : Vm.NewRef (new JString (text));

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = (Vm.Get (value) as JString)?.Value;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef (value);
			return text;
		}

		public static void DeleteLocalRef (IntPtr handle) => Vm.Delete (handle);

		public static bool IsInstanceOf (IntPtr handle, IntPtr klass) => Vm.Get (klass) is JClass k && Vm.Get (handle)?.Class.Is (k.Name) == true;

		public static string GetClassNameFromInstance (IntPtr handle) => Vm.Get (handle)?.Class.Name;
	}

	public static class JNINativeWrapper {
		// Java reaches managed overrides only through generated Android callable wrappers, which this runtime has not: the delegate stays as it is.
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JavaList {
		// The elements of a java.util.List, each as its managed peer (a string as a string).
		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (!(Vm.Get (handle) is JList list))
				return null;
			var items = new ArrayList ();
			foreach (var item in list.Items)
				items.Add (item is JString s ? s.Value : Vm.ToPeer<Java.Lang.Object> (item));
			if (transfer != JniHandleOwnership.DoNotTransfer)
				Vm.Delete (handle);
			return items;
		}
	}

	public static class JavaArray<T> {
		// A copy of a Java array of primitives.
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var array = (Vm.Get (handle) as JArray)?.Items;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				Vm.Delete (handle);
			return (T []) array?.Clone ();
		}
	}
}
