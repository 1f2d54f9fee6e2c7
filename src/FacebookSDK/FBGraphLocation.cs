/*
 * Wraps the native FBGraphLocation graph object so that its street, city, state, country and zip
 * strings and its latitude and longitude numbers are read and written through Objective-C
 * messages. Each accessor sends its cached selector either straight to Handle or through
 * SuperHandle, as IsDirectBinding decides. Every constructor sets IsDirectBinding by comparing the
 * runtime type's assembly with ApiDefinition.Messaging.this_assembly. Strings cross as temporary
 * native strings. The two number properties pass the wrapper's own handle and keep the last
 * wrapper in a private field, which Dispose drops once the handle is zeroed.
 */
using System;
using System.ComponentModel;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;

namespace FacebookSDK
{
	/// <summary>
	/// Names the native class this type wraps; the true flag marks it as a wrapper of an existing
	/// native class rather than a new one to register.
	/// </summary>
	[Register ("FBGraphLocation", true)]
	public class FBGraphLocation : FBGraphObject
	{
		#region Selectors
		private const string selStreet = "street";
		
		/// <summary>
		/// Resolved once when the type is first used, so each getter call reuses the same selector
		/// handle instead of looking it up again.
		/// </summary>
		private static readonly IntPtr selStreetHandle = Selector.GetHandle ("street");
		
		public virtual string Street {
			[Export ("street")]
			get {
				// A direct binding sends to the object itself. For a subclass from another
				// assembly, the message goes through SuperHandle, so the method lookup starts at
				// this bound class. A nil result becomes a null string.
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selStreetHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStreetHandle));
				}
			}
			[Export ("setStreet:")]
			set {
				// Null is refused before any native call, so this setter can't clear a string
				// property and leaves the native value untouched.
				if (value == null)
					throw new ArgumentNullException ("value");
				// The native string lives only for the call and is released right after it, so a
				// native setter that keeps the value must copy or retain it.
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetStreet_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetStreet_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetStreet_ = "setStreet:";
		
		private static readonly IntPtr selSetStreet_Handle = Selector.GetHandle ("setStreet:");
		
		private const string selCity = "city";
		
		private static readonly IntPtr selCityHandle = Selector.GetHandle ("city");
		
		public virtual string City {
			[Export ("city")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selCityHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCityHandle));
				}
			}
			[Export ("setCity:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCity_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCity_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetCity_ = "setCity:";
		
		private static readonly IntPtr selSetCity_Handle = Selector.GetHandle ("setCity:");
		
		private const string selState = "state";
		
		private static readonly IntPtr selStateHandle = Selector.GetHandle ("state");
		
		public virtual string State {
			[Export ("state")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selStateHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selStateHandle));
				}
			}
			[Export ("setState:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetState_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetState_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetState_ = "setState:";
		
		private static readonly IntPtr selSetState_Handle = Selector.GetHandle ("setState:");
		
		private const string selCountry = "country";
		
		private static readonly IntPtr selCountryHandle = Selector.GetHandle ("country");
		
		public virtual string Country {
			[Export ("country")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selCountryHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCountryHandle));
				}
			}
			[Export ("setCountry:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCountry_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCountry_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetCountry_ = "setCountry:";
		
		private static readonly IntPtr selSetCountry_Handle = Selector.GetHandle ("setCountry:");
		
		private const string selZip = "zip";
		
		private static readonly IntPtr selZipHandle = Selector.GetHandle ("zip");
		
		public virtual string Zip {
			[Export ("zip")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selZipHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selZipHandle));
				}
			}
			[Export ("setZip:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetZip_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetZip_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetZip_ = "setZip:";
		
		private static readonly IntPtr selSetZip_Handle = Selector.GetHandle ("setZip:");
		
		private const string selLatitude = "latitude";
		
		private static readonly IntPtr selLatitudeHandle = Selector.GetHandle ("latitude");
		
		public virtual NSNumber Latitude {
			[Export ("latitude", ArgumentSemantic.Retain)]
			get {
				NSNumber ret;
				if (IsDirectBinding) {
					// The returned handle is turned into a managed wrapper, reusing one that
					// already exists. A nil handle gives null, and a native object wrapped as
					// something other than NSNumber makes the cast throw InvalidCastException.
					ret = (NSNumber) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selLatitudeHandle));
				} else {
					ret = (NSNumber) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLatitudeHandle));
				}

				// The field keeps a reference to the wrapper just returned, so it stays reachable
				// as long as this location does; the setter does the same for the value passed in.
				this.MarkDirty ();
				this.__mt_Latitude_var = ret;

				return ret;
			}
			[Export ("setLatitude:", ArgumentSemantic.Retain)]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				// The number is already a native object, so its handle is passed as it is, with no
				// temporary to release.
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLatitude_Handle, value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLatitude_Handle, value.Handle);
				}
				this.MarkDirty ();
				this.__mt_Latitude_var = value;
			}
		}
		
		private const string selSetLatitude_ = "setLatitude:";
		
		private static readonly IntPtr selSetLatitude_Handle = Selector.GetHandle ("setLatitude:");
		
		private const string selLongitude = "longitude";
		
		private static readonly IntPtr selLongitudeHandle = Selector.GetHandle ("longitude");
		
		public virtual NSNumber Longitude {
			[Export ("longitude", ArgumentSemantic.Retain)]
			get {
				NSNumber ret;
				if (IsDirectBinding) {
					ret = (NSNumber) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selLongitudeHandle));
				} else {
					ret = (NSNumber) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLongitudeHandle));
				}

				this.MarkDirty ();
				this.__mt_Longitude_var = ret;

				return ret;
			}
			[Export ("setLongitude:", ArgumentSemantic.Retain)]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLongitude_Handle, value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLongitude_Handle, value.Handle);
				}
				this.MarkDirty ();
				this.__mt_Longitude_var = value;
			}
		}
		
		private const string selSetLongitude_ = "setLongitude:";
		
		private static readonly IntPtr selSetLongitude_Handle = Selector.GetHandle ("setLongitude:");
		#endregion

		#region Constructors
		/// <summary>
		/// Looked up once by native class name; the ClassHandle override returns it in place of the
		/// base value.
		/// </summary>
		private static readonly IntPtr class_ptr = Class.GetHandle ("FBGraphLocation");
		
		public override System.IntPtr ClassHandle {
			get { return class_ptr; }
		}

		/// <summary>
		/// The base constructor is given the empty flag, then init is sent and its result replaces
		/// Handle, because init may return a different object than the one it was sent to.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public FBGraphLocation () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init);
			}
		}
		
		/// <summary>
		/// Restores a location by sending initWithCoder:. The coder must not be null, because its
		/// Handle is read without a check.
		/// </summary>
		[Export ("initWithCoder:")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphLocation (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.InitWithCoder, coder.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.InitWithCoder, coder.Handle);
			}
		}
		
		/// <summary>
		/// Sets IsDirectBinding but sends no init, leaving initialization to the caller.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphLocation (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		
		/// <summary>
		/// Wraps a native object that already exists, such as one a getter gets back, without
		/// sending any init.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphLocation (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		#endregion
		/// <summary>
		/// Holds the last latitude wrapper read or written, as Latitude's accessors store it.
		/// </summary>
		private object __mt_Latitude_var;
		
		private object __mt_Longitude_var;
		
		/// <summary>
		/// The kept wrappers are cleared only if the base dispose left the handle at zero;
		/// otherwise they stay held.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (this.Handle == IntPtr.Zero) {
				this.__mt_Latitude_var = null;
				this.__mt_Longitude_var = null;
			}
		}
	}
}
