/*
 * Binds the native FBGraphPlace graph object, exposing its id, name and category as strings and
 * its location as an FBGraphLocation wrapper, each read or written by sending the property's
 * selector. IsDirectBinding, fixed in the constructor, decides for every accessor whether the
 * message goes to Handle or through SuperHandle. The location is passed as an object reference:
 * the getter wraps the returned handle and the setter sends the location's own handle. Either way
 * the wrapper is kept in a field until Dispose finds the handle zeroed.
 */
using System;
using System.ComponentModel;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;

namespace FacebookSDK
{
	/// <summary>
	/// Ties the type to the native class of the same name as a wrapper, not as a new class to
	/// register.
	/// </summary>
	[Register ("FBGraphPlace", true)]
	public class FBGraphPlace : FBGraphObject
	{
		#region Selectors
		private const string selId = "id";
		
		private static readonly IntPtr selIdHandle = Selector.GetHandle ("id");
		
		public virtual string Id {
			[Export ("id")]
			get {
				// A nil id from the native side comes back as a null string.
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selIdHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selIdHandle));
				}
			}
			[Export ("setId:")]
			set {
				// A null value throws before anything is sent, leaving the native id as it was.
				if (value == null)
					throw new ArgumentNullException ("value");
				// The temporary native copy of the string is released once the send returns.
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetId_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetId_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetId_ = "setId:";
		
		private static readonly IntPtr selSetId_Handle = Selector.GetHandle ("setId:");
		
		private const string selName = "name";
		
		private static readonly IntPtr selNameHandle = Selector.GetHandle ("name");
		
		public virtual string Name {
			[Export ("name")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selNameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selNameHandle));
				}
			}
			[Export ("setName:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetName_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetName_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetName_ = "setName:";
		
		private static readonly IntPtr selSetName_Handle = Selector.GetHandle ("setName:");
		
		private const string selCategory = "category";
		
		private static readonly IntPtr selCategoryHandle = Selector.GetHandle ("category");
		
		public virtual string Category {
			[Export ("category")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selCategoryHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selCategoryHandle));
				}
			}
			[Export ("setCategory:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetCategory_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetCategory_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetCategory_ = "setCategory:";
		
		private static readonly IntPtr selSetCategory_Handle = Selector.GetHandle ("setCategory:");
		
		private const string selLocation = "location";
		
		private static readonly IntPtr selLocationHandle = Selector.GetHandle ("location");
		
		public virtual FBGraphLocation Location {
			[Export ("location", ArgumentSemantic.Retain)]
			get {
				FBGraphLocation ret;
				if (IsDirectBinding) {
					// A nil location gives null; a native object wrapped as a type other than
					// FBGraphLocation makes the cast throw.
					ret = (FBGraphLocation) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selLocationHandle));
				} else {
					ret = (FBGraphLocation) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLocationHandle));
				}

				// Storing the wrapper in a field ties its lifetime to this place, so a location
				// read once stays reachable through it.
				this.MarkDirty ();
				this.__mt_Location_var = ret;

				return ret;
			}
			[Export ("setLocation:", ArgumentSemantic.Retain)]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				// The location is already native, so its handle is sent as it is and nothing needs
				// releasing afterwards.
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLocation_Handle, value.Handle);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLocation_Handle, value.Handle);
				}
				this.MarkDirty ();
				this.__mt_Location_var = value;
			}
		}
		
		private const string selSetLocation_ = "setLocation:";
		
		private static readonly IntPtr selSetLocation_Handle = Selector.GetHandle ("setLocation:");
		#endregion

		#region Constructors
		/// <summary>
		/// Resolved by name when the type is first used, and returned by ClassHandle.
		/// </summary>
		private static readonly IntPtr class_ptr = Class.GetHandle ("FBGraphPlace");
		
		public override System.IntPtr ClassHandle {
			get { return class_ptr; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public FBGraphPlace () : base (NSObjectFlag.Empty)
		{
			// This is true for FBGraphPlace itself. For a class derived from it in another
			// assembly it is false, and every accessor then goes through SuperHandle.
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				// Init's result replaces the handle the base constructor set up, since init may
				// return another object.
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init);
			}
		}
		
		[Export ("initWithCoder:")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphPlace (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				// coder.Handle is read with no null check, so a null coder throws before any
				// message is sent.
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.InitWithCoder, coder.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.InitWithCoder, coder.Handle);
			}
		}
		
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphPlace (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphPlace (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		#endregion
		private object __mt_Location_var;
		
		/// <summary>
		/// The base dispose runs first; the kept location is dropped only if that left the handle
		/// zero.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
			if (this.Handle == IntPtr.Zero) {
				this.__mt_Location_var = null;
			}
		}
	}
}
