/*
 * Binds a native Objective-C class as a managed type so that a user record's id, name parts, link,
 * username, birthday and location can be read and written through Objective-C message sends. Each
 * accessor chooses between sending to the object's own handle and sending to its superclass
 * handle, based on IsDirectBinding. Each constructor sets that flag by comparing the runtime
 * type's assembly with the binding assembly. String values cross as native NSString handles that
 * are created for each call and released afterwards. Location wraps the returned handle as
 * FBGraphPlace and keeps it in a managed field, which Dispose clears once the handle is zero.
 */
using System;
using System.ComponentModel;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;

namespace FacebookSDK
{
	/// <summary>
	/// Register maps this managed class to the native class of the same name, and it derives from
	/// FBGraphObject, so the dictionary-backed factory and comparison methods apply to users too.
	/// </summary>
	[Register ("FBGraphUser", true)]
	public class FBGraphUser : FBGraphObject
	{
		#region Selectors
		private const string selId = "id";
		
		/// <summary>
		/// Selector handles are resolved once during static initialization and reused for every
		/// send, so no per-call lookup happens; each string constant holds the same selector name
		/// next to its handle.
		/// </summary>
		private static readonly IntPtr selIdHandle = Selector.GetHandle ("id");
		
		/*
		 * @property
		 * @abstract The Facebook ID for the user.
		 */
		public virtual string Id {
			[Export ("id")]
			get {
				// IsDirectBinding is true only when the instance's type is declared in the binding
				// assembly itself; then the message goes straight to Handle. For a managed
				// subclass from another assembly the send goes through SuperHandle, so the native
				// implementation answers rather than an exported override on the subclass.
				if (IsDirectBinding) {
					// NSString.FromHandle turns the returned native string into a managed string;
					// a zero handle yields null.
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selIdHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selIdHandle));
				}
			}
			[Export ("setId:")]
			set {
				// Null is rejected with ArgumentNullException before any native string is created,
				// so this setter cannot clear the property.
				if (value == null)
					throw new ArgumentNullException ("value");
				// CreateNative allocates a native NSString copy of value that this setter owns; it
				// stays alive across the send and is released right after it, whichever branch
				// ran.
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
		
		/*
		 * @property
		 * @abstract The full name for the user.
		 */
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
		
		/// <summary>
		/// Selector names keep the underscore exactly as written, e.g. first_name, because the
		/// exported names must match the native selectors character for character.
		/// </summary>
		private const string selFirst_name = "first_name";
		
		private static readonly IntPtr selFirst_nameHandle = Selector.GetHandle ("first_name");
		
		/*
		 * @property
		 * @abstract The "first_name" property on FBGraphOject.
		 */
		public virtual string FirstName {
			[Export ("first_name")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selFirst_nameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selFirst_nameHandle));
				}
			}
			// Only the first letter after set is capitalized, giving setFirst_name: rather than
			// setFirstName:.
			[Export ("setFirst_name:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetFirst_name_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetFirst_name_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetFirst_name_ = "setFirst_name:";
		
		private static readonly IntPtr selSetFirst_name_Handle = Selector.GetHandle ("setFirst_name:");
		
		private const string selMiddle_name = "middle_name";
		
		private static readonly IntPtr selMiddle_nameHandle = Selector.GetHandle ("middle_name");
		
		/*
		 * @property
		 * @abstract The "middle_name" property on FBGraphOject.
		 */
		public virtual string MiddleName {
			[Export ("middle_name")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selMiddle_nameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selMiddle_nameHandle));
				}
			}
			[Export ("setMiddle_name:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetMiddle_name_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetMiddle_name_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetMiddle_name_ = "setMiddle_name:";
		
		private static readonly IntPtr selSetMiddle_name_Handle = Selector.GetHandle ("setMiddle_name:");
		
		private const string selLast_name = "last_name";
		
		private static readonly IntPtr selLast_nameHandle = Selector.GetHandle ("last_name");
		
		/*
		 * @property
		 * @abstract The "last_name" property on FBGraphOject.
		 */
		public virtual string LastName {
			[Export ("last_name")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selLast_nameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLast_nameHandle));
				}
			}
			[Export ("setLast_name:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLast_name_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLast_name_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetLast_name_ = "setLast_name:";
		
		private static readonly IntPtr selSetLast_name_Handle = Selector.GetHandle ("setLast_name:");
		
		private const string selLink = "link";
		
		private static readonly IntPtr selLinkHandle = Selector.GetHandle ("link");
		
		/*
		 * @property
		 * @abstract The "link" property on FBGraphOject.
		 */
		public virtual string Link {
			[Export ("link")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selLinkHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLinkHandle));
				}
			}
			[Export ("setLink:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetLink_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetLink_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetLink_ = "setLink:";
		
		private static readonly IntPtr selSetLink_Handle = Selector.GetHandle ("setLink:");
		
		private const string selUsername = "username";
		
		private static readonly IntPtr selUsernameHandle = Selector.GetHandle ("username");
		
		/*
		 * @property
		 * @abstract The users Facebook username.
		 */
		public virtual string Username {
			[Export ("username")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selUsernameHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selUsernameHandle));
				}
			}
			[Export ("setUsername:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetUsername_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetUsername_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetUsername_ = "setUsername:";
		
		private static readonly IntPtr selSetUsername_Handle = Selector.GetHandle ("setUsername:");
		
		private const string selBirthday = "birthday";
		
		private static readonly IntPtr selBirthdayHandle = Selector.GetHandle ("birthday");
		
		/*
		 * @property
		 * @abstract The users birthday information.
		 */
		public virtual string Birthday {
			// Birthday is returned as the raw string the native getter gives; no date parsing
			// happens here.
			[Export ("birthday")]
			get {
				if (IsDirectBinding) {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSend (this.Handle, selBirthdayHandle));
				} else {
					return NSString.FromHandle (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selBirthdayHandle));
				}
			}
			[Export ("setBirthday:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				var nsstr = NSString.CreateNative (value);
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_IntPtr (this.Handle, selSetBirthday_Handle, nsstr);
				} else {
					Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selSetBirthday_Handle, nsstr);
				}
				NSString.ReleaseNative (nsstr);
			}
		}
		
		private const string selSetBirthday_ = "setBirthday:";
		
		private static readonly IntPtr selSetBirthday_Handle = Selector.GetHandle ("setBirthday:");
		
		private const string selLocation = "location";
		
		private static readonly IntPtr selLocationHandle = Selector.GetHandle ("location");
		
		/*
		 * @property
		 * @abstract The users location.
		 */
		public virtual FBGraphPlace Location {
			[Export ("location")]
			get {
				FBGraphPlace ret;
				if (IsDirectBinding) {
					// Runtime.GetNSObject wraps the returned handle as a managed object and the
					// cast expects FBGraphPlace; a zero handle gives null, which the cast passes
					// through unchanged.
					ret = (FBGraphPlace) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selLocationHandle));
				} else {
					ret = (FBGraphPlace) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selLocationHandle));
				}

				// After MarkDirty, the wrapper is stored in __mt_Location_var, so this object
				// keeps a managed reference to the last place read; the setter repeats the same
				// two steps.
				this.MarkDirty ();
				this.__mt_Location_var = ret;

				return ret;
			}
			[Export ("setLocation:")]
			set {
				if (value == null)
					throw new ArgumentNullException ("value");
				// Unlike the string setters, no temporary native object is made here: value
				// already wraps a native object and its Handle is passed as is, so nothing needs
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
		/// class_ptr is looked up by class name once; ClassHandle returns it, overriding the base's
		/// own class pointer so the user class is reported.
		/// </summary>
		private static readonly IntPtr class_ptr = Class.GetHandle ("FBGraphUser");
		
		public override System.IntPtr ClassHandle {
			get { return class_ptr; }
		}

		/// <summary>
		/// Passing NSObjectFlag.Empty stops the base from sending init itself; this constructor
		/// sets IsDirectBinding first, because the branch below depends on it, then sends init.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public FBGraphUser () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				// Handle is reassigned from the init result, since an Objective-C initializer may
				// return a different object than the one it was sent to.
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init);
			}
		}
		
		/// <summary>
		/// coder must be non-null, because its Handle is read directly when sending initWithCoder:.
		/// </summary>
		[Export ("initWithCoder:")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphUser (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.InitWithCoder, coder.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.InitWithCoder, coder.Handle);
			}
		}
		
		/// <summary>
		/// Only sets IsDirectBinding and sends no init, leaving initialization to whichever
		/// constructor chain supplied the flag.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphUser (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		
		/// <summary>
		/// Wraps an already existing native object by its handle; no init message is sent.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphUser (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		#endregion
		/// <summary>
		/// Typed as object, it holds the last FBGraphPlace read or assigned through Location.
		/// </summary>
		private object __mt_Location_var;
		
		/// <summary>
		/// The base dispose runs first; only if the handle is zero afterwards is the cached
		/// Location reference dropped, so a disposed user no longer keeps that place wrapper
		/// reachable.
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
