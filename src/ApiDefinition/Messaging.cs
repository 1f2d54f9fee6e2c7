/*
 * Declares typed entry points into the Objective-C runtime's message-send functions, so managed
 * code can call native methods whose arguments mix pointers, booleans, ints and location
 * coordinates. Each declaration binds one of two native symbols under its own managed signature,
 * because the marshaller needs an exact parameter list for each call shape. The methods come in
 * pairs: one bound to objc_msgSend and one bound to objc_msgSendSuper.
 */
using System;
using System.Runtime.InteropServices;

using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.CoreLocation;
using MonoTouch;

namespace ApiDefinition
{
	public class Messaging {
		/// <summary>
		/// Absolute path of the runtime library that every DllImport below loads.
		/// </summary>
		private const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";

		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public static extern bool bool_objc_msgSend_IntPtr_bool_bool_bool_int_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, bool arg2, bool arg3, bool arg4, int arg5, IntPtr arg6);

		/// <summary>
		/// For objc_msgSendSuper, the receiver argument is a pointer to an objc_super structure
		/// rather than the object itself, so method lookup starts at the superclass recorded there.
		/// </summary>
		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public static extern bool bool_objc_msgSendSuper_IntPtr_bool_bool_bool_int_IntPtr (IntPtr receiver, IntPtr selector, IntPtr arg1, bool arg2, bool arg3, bool arg4, int arg5, IntPtr arg6);

		/// <summary>
		/// The coordinate struct is passed by value, so its managed layout must match the native
		/// layout.
		/// </summary>
		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public static extern IntPtr IntPtr_objc_msgSend_CLLocationCoordinate2D_int_int_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, CLLocationCoordinate2D arg1, int arg2, int arg3, IntPtr arg4, IntPtr arg5);

		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public static extern IntPtr IntPtr_objc_msgSendSuper_CLLocationCoordinate2D_int_int_IntPtr_IntPtr (IntPtr receiver, IntPtr selector, CLLocationCoordinate2D arg1, int arg2, int arg3, IntPtr arg4, IntPtr arg5);

		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public static extern IntPtr IntPtr_objc_msgSend_IntPtr_IntPtr_IntPtr_IntPtr_bool (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, bool arg5);

		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public static extern IntPtr IntPtr_objc_msgSendSuper_IntPtr_IntPtr_IntPtr_IntPtr_bool (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, bool arg5);

		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSend")]
		public static extern IntPtr IntPtr_objc_msgSend_CLLocationCoordinate2D_int_int_IntPtr (IntPtr receiver, IntPtr selector, CLLocationCoordinate2D arg1, int arg2, int arg3, IntPtr arg4);

		[DllImport (Messaging.LIBOBJC_DYLIB, EntryPoint="objc_msgSendSuper")]
		public static extern IntPtr IntPtr_objc_msgSendSuper_CLLocationCoordinate2D_int_int_IntPtr (IntPtr receiver, IntPtr selector, CLLocationCoordinate2D arg1, int arg2, int arg3, IntPtr arg4);

		/// <summary>
		/// Reference to the assembly that contains this class, resolved once when the class is
		/// initialized.
		/// </summary>
		internal static System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;
	}
}
