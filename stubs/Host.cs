// Stand-in for the host, which can't be had here: the device's Objective-C runtime and
// MonoTouch's ObjCRuntime, Foundation, CoreLocation, UIKit and CoreGraphics, with only what the
// binding calls and what a caller needs to make input and read output. A native object is a
// managed object of a native class, held in a handle table; a message runs the method of the
// receiver's native class that carries the selector.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MonoTouch.Foundation;

namespace MonoTouch.ObjCRuntime {
	delegate IntPtr Method (Native self, IntPtr [] args);

	class Native {
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, Native> objects = new Dictionary<IntPtr, Native> ();
		static readonly Dictionary<IntPtr, NSObject> wrappers = new Dictionary<IntPtr, NSObject> ();
		static readonly Dictionary<string, NativeClass> classes = new Dictionary<string, NativeClass> ();
		static readonly Dictionary<string, IntPtr> selectors = new Dictionary<string, IntPtr> ();
		static long last;

		internal IntPtr Handle;
		internal NativeClass Isa;
		internal object Value;

		static Native ()
		{
			Define ("NSObject", null).Methods ["init"] = (self, args) => self.Handle;
			Define ("NSString", "NSObject");
			Define ("NSNumber", "NSObject");
			Define ("NSDictionary", "NSObject");
			Define ("NSMutableDictionary", "NSDictionary");
			Define ("NSCoder", "NSObject");
			NativeSdk.Define ();
		}

		static IntPtr Add (Native obj)
		{
			lock (gate) {
				obj.Handle = (IntPtr) (++last);
				objects [obj.Handle] = obj;
				return obj.Handle;
			}
		}

		internal static NativeClass Define (string name, string super)
		{
			var cls = new NativeClass { Name = name, Super = super == null ? null : classes [super] };
			Add (cls);
			return classes [name] = cls;
		}

		internal static IntPtr ClassHandle (string name)
		{
			lock (gate) {
				NativeClass cls;
				return classes.TryGetValue (name, out cls) ? cls.Handle : IntPtr.Zero;
			}
		}

		internal static IntPtr Selector (string name)
		{
			lock (gate) {
				IntPtr sel;
				if (!selectors.TryGetValue (name, out sel))
					selectors [name] = sel = Add (new Native { Value = name });
				return sel;
			}
		}

		internal static Native Get (IntPtr handle)
		{
			lock (gate) {
				return objects [handle];
			}
		}

		internal static Dictionary<string, IntPtr> Entries (IntPtr handle)
		{
			return (Dictionary<string, IntPtr>) Get (handle).Value;
		}

		internal static IntPtr Alloc (IntPtr cls, object value)
		{
			return Add (new Native { Isa = (NativeClass) Get (cls), Value = value });
		}

		internal static IntPtr Alloc (string cls, object value)
		{
			return Alloc (ClassHandle (cls), value);
		}

		internal static void Free (IntPtr handle)
		{
			lock (gate) {
				objects.Remove (handle);
			}
		}

		internal static IntPtr Send (IntPtr receiver, IntPtr selector, params IntPtr [] args)
		{
			if (receiver == IntPtr.Zero)
				return IntPtr.Zero;
			lock (gate) {
				var self = objects [receiver];
				var name = (string) objects [selector].Value;
				var cls = self as NativeClass;
				var method = (cls ?? self.Isa).Find (name, cls != null);
				// An unknown selector throws InvalidOperationException in this stub, whereas the
				// Objective-C runtime raises an NSInvalidArgumentException for an unrecognized
				// selector.
				if (method == null)
					throw new InvalidOperationException (string.Format ("{0}[{1} {2}]: unrecognized selector", cls != null ? "+" : "-", (cls ?? self.Isa).Name, name));
				return method (self, args);
			}
		}

		internal static void Map (NSObject wrapper, IntPtr old, IntPtr handle)
		{
			lock (gate) {
				NSObject mapped;
				if (wrappers.TryGetValue (old, out mapped) && mapped == wrapper)
					wrappers.Remove (old);
				if (handle != IntPtr.Zero)
					wrappers [handle] = wrapper;
			}
		}

		internal static NSObject Wrapper (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate) {
				NSObject wrapper;
				if (wrappers.TryGetValue (handle, out wrapper))
					return wrapper;
				return (NSObject) Activator.CreateInstance (objects [handle].Isa.WrapperType (), handle);
			}
		}
	}

	class NativeClass : Native {
		internal string Name;
		internal NativeClass Super;
		internal readonly Dictionary<string, Method> Methods = new Dictionary<string, Method> ();
		internal readonly Dictionary<string, Method> ClassMethods = new Dictionary<string, Method> ();
		// Makes the method of a selector that the class answers without declaring it, or null.
		internal Func<string, Method> Resolve;
		Type wrapperType;

		internal Method Find (string selector, bool classMethod)
		{
			for (var cls = this; cls != null; cls = cls.Super) {
				Method method;
				if ((classMethod ? cls.ClassMethods : cls.Methods).TryGetValue (selector, out method))
					return method;
				if (!classMethod && cls.Resolve != null && (method = cls.Resolve (selector)) != null)
					return method;
			}
			return null;
		}

		// The [Register]ed wrapper type of this class, else of its nearest superclass that has one.
		internal Type WrapperType ()
		{
			if (wrapperType != null)
				return wrapperType;
			var stubs = typeof (NSObject).Assembly;
			wrapperType = AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => a == stubs || a.GetReferencedAssemblies ().Any (n => n.Name == stubs.GetName ().Name))
				.SelectMany (a => a.GetTypes ())
				.FirstOrDefault (t => t.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute r && r.IsWrapper && r.Name == Name);
			return wrapperType ?? (wrapperType = Super.WrapperType ());
		}
	}

	public static class Class {
		public static IntPtr GetHandle (string name)
		{
			return Native.ClassHandle (name);
		}
	}

	public static class Selector {
		public static readonly IntPtr Init = GetHandle ("init");
		public static readonly IntPtr InitWithCoder = GetHandle ("initWithCoder:");

		public static IntPtr GetHandle (string name)
		{
			return Native.Selector (name);
		}
	}

	public static class Runtime {
		public static NSObject GetNSObject (IntPtr handle)
		{
			return Native.Wrapper (handle);
		}
	}

	// A Super form gets the receiver itself as its SuperHandle: the stand-in makes no native
	// subclass for a caller's managed subclass, so the lookup starts at the binding's own class.
	public static class Messaging {
		public static IntPtr IntPtr_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			return Native.Send (receiver, selector);
		}

		public static IntPtr IntPtr_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1)
		{
			return Native.Send (receiver, selector, arg1);
		}

		public static bool bool_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1)
		{
			return Native.Send (receiver, selector, arg1) != IntPtr.Zero;
		}

		public static bool bool_objc_msgSend_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2)
		{
			return Native.Send (receiver, selector, arg1, arg2) != IntPtr.Zero;
		}

		public static void void_objc_msgSend (IntPtr receiver, IntPtr selector)
		{
			Native.Send (receiver, selector);
		}

		public static void void_objc_msgSend_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1)
		{
			Native.Send (receiver, selector, arg1);
		}

		public static IntPtr IntPtr_objc_msgSendSuper (IntPtr super, IntPtr selector)
		{
			return Native.Send (super, selector);
		}

		public static IntPtr IntPtr_objc_msgSendSuper_IntPtr (IntPtr super, IntPtr selector, IntPtr arg1)
		{
			return Native.Send (super, selector, arg1);
		}

		public static void void_objc_msgSendSuper (IntPtr super, IntPtr selector)
		{
			Native.Send (super, selector);
		}

		public static void void_objc_msgSendSuper_IntPtr (IntPtr super, IntPtr selector, IntPtr arg1)
		{
			Native.Send (super, selector, arg1);
		}
	}
}

namespace MonoTouch.Foundation {
	using MonoTouch.ObjCRuntime;

	public class RegisterAttribute : Attribute {
		public RegisterAttribute (string name, bool isWrapper)
		{
			Name = name;
			IsWrapper = isWrapper;
		}

		public string Name { get; private set; }
		public bool IsWrapper { get; private set; }
	}

	/// <summary>
	/// Only Retain is defined, unlike MonoTouch's ArgumentSemantic, which also has Assign and Copy
	/// among other members.
	/// </summary>
	public enum ArgumentSemantic {
		Retain,
	}

	public class ExportAttribute : Attribute {
		/// <summary>
		/// Both constructors discard their arguments, unlike MonoTouch's ExportAttribute, which
		/// keeps the selector and semantic in its Selector and ArgumentSemantic properties.
		/// </summary>
		public ExportAttribute (string selector)
		{
		}

		public ExportAttribute (string selector, ArgumentSemantic semantic)
		{
		}
	}

	public sealed class NSObjectFlag {
		public static readonly NSObjectFlag Empty;
	}

	[Register ("NSObject", true)]
	public class NSObject : IDisposable {
		static readonly IntPtr class_ptr = Class.GetHandle ("NSObject");
		IntPtr handle;

		public NSObject (NSObjectFlag x)
		{
			Handle = Native.Alloc (ClassHandle, null);
		}

		public NSObject (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle {
			get { return handle; }
			set {
				Native.Map (this, handle, value);
				handle = value;
			}
		}

		public IntPtr SuperHandle {
			get { return handle; }
		}

		protected bool IsDirectBinding { get; set; }

		public virtual IntPtr ClassHandle {
			get { return class_ptr; }
		}

		// The handle table holds every wrapper strongly, so there is no extra managed state to keep alive.
		protected void MarkDirty ()
		{
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		/// <summary>
		/// Only zeroes the handle; no release is sent and the native object stays in the handle
		/// table, whereas MonoTouch's NSObject releases its native object.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
			Handle = IntPtr.Zero;
		}
	}

	[Register ("NSString", true)]
	public class NSString : NSObject {
		public NSString (string str) : base (CreateNative (str))
		{
		}

		public NSString (IntPtr handle) : base (handle)
		{
		}

		public static IntPtr CreateNative (string str)
		{
			return Native.Alloc ("NSString", str);
		}

		public static void ReleaseNative (IntPtr handle)
		{
			Native.Free (handle);
		}

		public static string FromHandle (IntPtr handle)
		{
			return handle == IntPtr.Zero ? null : (string) Native.Get (handle).Value;
		}

		public override string ToString ()
		{
			return FromHandle (Handle);
		}
	}

	[Register ("NSNumber", true)]
	public class NSNumber : NSObject {
		public NSNumber (IntPtr handle) : base (handle)
		{
		}

		public static NSNumber FromDouble (double value)
		{
			return new NSNumber (Native.Alloc ("NSNumber", value));
		}

		public double DoubleValue {
			get { return (double) Native.Get (Handle).Value; }
		}
	}

	[Register ("NSDictionary", true)]
	public class NSDictionary : NSObject {
		public NSDictionary () : base (Native.Alloc ("NSDictionary", new Dictionary<string, IntPtr> ()))
		{
		}

		public NSDictionary (NSObjectFlag t) : base (t)
		{
		}

		public NSDictionary (IntPtr handle) : base (handle)
		{
		}

		public NSObject this [string key] {
			get {
				IntPtr value;
				return Runtime.GetNSObject (Native.Entries (Handle).TryGetValue (key, out value) ? value : IntPtr.Zero);
			}
		}
	}

	[Register ("NSMutableDictionary", true)]
	public class NSMutableDictionary : NSDictionary {
		public NSMutableDictionary () : base (Native.Alloc ("NSMutableDictionary", new Dictionary<string, IntPtr> ()))
		{
		}

		public NSMutableDictionary (NSObjectFlag t) : base (t)
		{
		}

		public NSMutableDictionary (IntPtr handle) : base (handle)
		{
		}

		public new NSObject this [string key] {
			get { return base [key]; }
			set { Native.Entries (Handle) [key] = value.Handle; }
		}
	}

	[Register ("NSCoder", true)]
	public class NSCoder : NSObject {
		public NSCoder () : base (Native.Alloc ("NSCoder", new Dictionary<string, IntPtr> ()))
		{
		}

		public void Encode (NSObject obj, string key)
		{
			Native.Entries (Handle) [key] = obj.Handle;
		}
	}
}

namespace MonoTouch.CoreLocation {
	public struct CLLocationCoordinate2D {
		public double Latitude;
		public double Longitude;
	}
}

// Only imported by the binding's files, which use nothing from them.
namespace MonoTouch.UIKit {
	public class UIApplication {
	}
}

namespace MonoTouch.CoreGraphics {
	/// <summary>
	/// Has no X or Y, unlike the CGPoint of CoreGraphics.
	/// </summary>
	public struct CGPoint {
	}
}
