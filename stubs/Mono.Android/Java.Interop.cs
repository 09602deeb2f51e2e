// Stand-in for Java.Interop under Xamarin.Android: peer members that dispatch each call to the in-process Java side, JavaCast, and the TypeManager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using JavaSide;

namespace Java.Interop {

	public struct JniObjectReference {
		public JniObjectReference (IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; }
	}

	public struct JniArgumentValue {
		internal readonly long Value;
		public JniArgumentValue (bool value) { Value = value ? 1 : 0; }
		public JniArgumentValue (int value) { Value = value; }
		public JniArgumentValue (IntPtr value) { Value = (long) value; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
		public string [] TypeParameters { get; }
	}

	public sealed class JniType {
		internal JniType (string name) { Name = name; PeerReference = new JniObjectReference (Vm.NewRef (Vm.Class (name))); }
		public string Name { get; }
		public JniObjectReference PeerReference { get; }
	}

	// Calls go by the JNI class name and the member id ("getName.()Ljava/lang/String;"): static ones to that class,
	// instance ones to the class of the object behind the peer's handle.
	public class JniPeerMembers {
		JniType type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType (JniPeerTypeName);
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		public sealed class JniInstanceMethods {
			readonly JniPeerMembers members;
			internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }

			// Runs the Java constructor of the bound class (a managed subclass has no Java class of its own here).
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
				=> Vm.Ref (Vm.New (members.JniPeerTypeName, constructorSignature));

			// The object was fully made by StartCreateInstance.
			public unsafe void FinishCreateInstance (string constructorSignature, IJavaObject self, JniArgumentValue* parameters) {}

			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
				=> Vm.Ref (Vm.Invoke (self, members.JniPeerTypeName, encodedMember, parameters));

			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
				=> Vm.Ref (Vm.Invoke (self, members.JniPeerTypeName, encodedMember, parameters));
		}

		public sealed class JniStaticMethods {
			readonly JniPeerMembers members;
			internal JniStaticMethods (JniPeerMembers members) { this.members = members; }

			unsafe object Call (string id, JniArgumentValue* parameters) => Vm.Invoke (null, members.JniPeerTypeName, id, parameters);
			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => Call (encodedMember, parameters);
			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => (bool) Call (encodedMember, parameters);
			public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => (int) Call (encodedMember, parameters);
			public unsafe float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters) => (float) Call (encodedMember, parameters);
			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => Vm.Ref (Call (encodedMember, parameters));
		}

		public sealed class JniStaticFields {
			readonly JniPeerMembers members;
			internal JniStaticFields (JniPeerMembers members) { this.members = members; }

			unsafe object Get (string id) => Vm.Invoke (null, members.JniPeerTypeName, id, null);
			public int GetInt32Value (string encodedMember) => (int) Get (encodedMember);
			public JniObjectReference GetObjectValue (string encodedMember) => Vm.Ref (Get (encodedMember));
		}
	}

	public static class JavaObjectExtensions {
		// Checks the Java object's class against the wanted type's Java name, then gives a peer of that type (an invoker for an interface).
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null || instance is TResult)
				return instance as TResult;
			var java = typeof (TResult).GetCustomAttribute<RegisterAttribute> (false)?.Name;
			if (java != null && Vm.Get (instance.Handle)?.Class.Is (java) != true)
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (instance.Handle)}' to type '{java.Replace ('/', '.')}'.");
			return Java.Lang.Object.GetObject<TResult> (instance.Handle, JniHandleOwnership.DoNotTransfer);
		}
	}

	public static class TypeManager {
		static readonly object gate = new object ();
		static readonly Dictionary<string, List<Converter<string, Type>>> packages = new Dictionary<string, List<Converter<string, Type>>> ();
		static readonly Dictionary<string, Type> own = typeof (TypeManager).Assembly.GetTypes ()
			.Where (t => t.IsDefined (typeof (RegisterAttribute), false))
			.ToDictionary (t => t.GetCustomAttribute<RegisterAttribute> (false).Name);

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (gate) {
				for (int i = 0; i < packages.Length; i++) {
					if (!TypeManager.packages.TryGetValue (packages [i], out var list))
						TypeManager.packages [packages [i]] = list = new List<Converter<string, Type>> ();
					list.Add (lookups [i]);
				}
			}
		}

		// A mapping is "java/Class:Managed.Type"; the list is read in full, as it need not be sorted.
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			foreach (var m in mappings)
				if (m.Length > javaType.Length && m [javaType.Length] == ':' && m.StartsWith (javaType, StringComparison.Ordinal))
					return m.Substring (javaType.Length + 1);
			return null;
		}

		// Mono.Android's own types, else what the lookups registered for the class's package answer (null where none does).
		internal static Type GetJavaToManagedType (string javaClass)
		{
			JNIEnv.Initialize ();
			if (own.TryGetValue (javaClass, out var type))
				return type;
			Converter<string, Type> [] lookups;
			lock (gate) {
				if (!packages.TryGetValue (javaClass.Substring (0, Math.Max (0, javaClass.LastIndexOf ('/'))), out var list))
					return null;
				lookups = list.ToArray ();
			}
			return lookups.Select (lookup => lookup (javaClass)).FirstOrDefault (t => t != null);
		}

		// The peer's type: that of the object's class or of its nearest superclass that has one, unless the wanted type
		// does not take it; an interface or abstract class gets its invoker.
		internal static Type PeerType (JClass klass, Type wanted)
		{
			Type type = null;
			for (var k = klass; type == null && k != null; k = k.Super)
				type = GetJavaToManagedType (k.Name);
			if (type == null || !wanted.IsAssignableFrom (type))
				type = wanted;
			if (type.IsInterface || type.IsAbstract)
				type = type.Assembly.GetType (type.FullName + "Invoker") ?? throw new InvalidCastException ($"No invoker for '{type}'.");
			return type;
		}

		internal static object CreateInstance (IntPtr handle, JniHandleOwnership transfer, Type type)
			=> Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions, null, new object [] { handle, transfer }, null);
	}
}
