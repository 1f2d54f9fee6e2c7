/*
 * Wraps a native Objective-C class so that managed code can create token caching strategy objects
 * and forward calls to them. Each instance method uses IsDirectBinding to choose between sending
 * the message to the object's own handle and sending it to its superclass handle. Selector handles
 * are resolved once in static fields. Null arguments are rejected before any message is sent. The
 * static members send their messages to the class handle instead of to an instance.
 */
namespace FacebookSDK {
	using System;
	using System.ComponentModel;
	
	using MonoTouch.Foundation;
	using MonoTouch.ObjCRuntime;
	using MonoTouch.CoreGraphics;
	
	/// <summary>
	/// Register ties this managed type to the native class of the same name, so native instances
	/// can be mapped back to it.
	/// </summary>
	[Register ("FBSessionTokenCachingStrategy", true)]
	public class FBSessionTokenCachingStrategy : NSObject
	{
		const string selInitWithUserDefaultTokenInformationKeyName_ = "initWithUserDefaultTokenInformationKeyName:";
		const string selCacheTokenInformation_ = "cacheTokenInformation:";
		const string selFetchTokenInformation = "fetchTokenInformation";
		const string selClearToken = "clearToken";
		const string selDefaultInstance = "defaultInstance";
		const string selIsValidTokenInformation_ = "isValidTokenInformation:";
		/// <summary>
		/// Selector and class handles are looked up once, when the type loads, and every call below
		/// reuses them.
		/// </summary>
		static readonly IntPtr selInitWithUserDefaultTokenInformationKeyName_Handle = Selector.GetHandle ("initWithUserDefaultTokenInformationKeyName:");
		static readonly IntPtr selCacheTokenInformation_Handle = Selector.GetHandle ("cacheTokenInformation:");
		static readonly IntPtr selFetchTokenInformationHandle = Selector.GetHandle ("fetchTokenInformation");
		static readonly IntPtr selClearTokenHandle = Selector.GetHandle ("clearToken");
		static readonly IntPtr selDefaultInstanceHandle = Selector.GetHandle ("defaultInstance");
		static readonly IntPtr selIsValidTokenInformation_Handle = Selector.GetHandle ("isValidTokenInformation:");
		static readonly IntPtr class_ptr = Class.GetHandle ("FBSessionTokenCachingStrategy");
		public override IntPtr ClassHandle { get { return class_ptr; } }
		/// <summary>
		/// Sends native init to a freshly allocated object, and the returned pointer becomes this
		/// wrapper's Handle.
		/// </summary>
		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBSessionTokenCachingStrategy () : base (NSObjectFlag.Empty)
		{
			// This is true only when the runtime type is declared in the binding assembly. A
			// subclass from another assembly gets false, so calls go to the superclass
			// implementation instead of dispatching back into managed overrides.
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (this.Handle, Selector.Init);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, Selector.Init);
			}
		}
		
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public FBSessionTokenCachingStrategy (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, Selector.InitWithCoder, coder.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, Selector.InitWithCoder, coder.Handle);
			}
		}
		
		/// <summary>
		/// Builds the wrapper without sending any native initializer, for subclasses that send
		/// their own init.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBSessionTokenCachingStrategy (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		
		/// <summary>
		/// Wraps an existing native object, and no initializer is sent.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBSessionTokenCachingStrategy (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		
		[Export ("initWithUserDefaultTokenInformationKeyName:")]
		public FBSessionTokenCachingStrategy (string tokenInformationKeyName) : base (NSObjectFlag.Empty)
		{
			// The null check runs before the native string is allocated, so a null name throws
			// without creating a native copy.
			if (tokenInformationKeyName == null)
				throw new ArgumentNullException ("tokenInformationKeyName");
			var nsTokenInformationKeyName = NSString.CreateNative (tokenInformationKeyName);
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (this.Handle, selInitWithUserDefaultTokenInformationKeyName_Handle, nsTokenInformationKeyName);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (this.SuperHandle, selInitWithUserDefaultTokenInformationKeyName_Handle, nsTokenInformationKeyName);
			}
			// The native copy of the key name lives only for the single init message above.
			NSString.ReleaseNative (nsTokenInformationKeyName);
		}
		
		/// <summary>
		/// Forwards the dictionary's handle to the native cacheTokenInformation: method. A null
		/// dictionary throws instead of being sent as nil.
		/// </summary>
		[Export ("cacheTokenInformation:")]
		public virtual void CacheTokenInformation (NSDictionary tokenInformation)
		{
			if (tokenInformation == null)
				throw new ArgumentNullException ("tokenInformation");
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend_IntPtr (this.Handle, selCacheTokenInformation_Handle, tokenInformation.Handle);
			} else {
				Messaging.void_objc_msgSendSuper_IntPtr (this.SuperHandle, selCacheTokenInformation_Handle, tokenInformation.Handle);
			}
		}
		
		/// <summary>
		/// Converts the returned pointer to a managed object and casts it to NSDictionary, so a
		/// returned object that is not a dictionary would throw InvalidCastException.
		/// </summary>
		[Export ("fetchTokenInformation")]
		public virtual NSDictionary FetchTokenInformation ()
		{
			if (IsDirectBinding) {
				return (NSDictionary) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (this.Handle, selFetchTokenInformationHandle));
			} else {
				return (NSDictionary) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSendSuper (this.SuperHandle, selFetchTokenInformationHandle));
			}
		}
		
		[Export ("clearToken")]
		public virtual void ClearToken ()
		{
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend (this.Handle, selClearTokenHandle);
			} else {
				Messaging.void_objc_msgSendSuper (this.SuperHandle, selClearTokenHandle);
			}
		}
		
		/// <summary>
		/// Sends defaultInstance to the class itself, not to an instance, and casts the result to
		/// this wrapper type.
		/// </summary>
		[Export ("defaultInstance")]
		public static FBSessionTokenCachingStrategy DefaultInstance ()
		{
			return (FBSessionTokenCachingStrategy) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend (class_ptr, selDefaultInstanceHandle));
		}
		
		/// <summary>
		/// This is a class-level check that needs no instance. A null dictionary throws rather than
		/// reaching native code.
		/// </summary>
		[Export ("isValidTokenInformation:")]
		public static bool IsValidTokenInformation (NSDictionary tokenInformation)
		{
			if (tokenInformation == null)
				throw new ArgumentNullException ("tokenInformation");
			return Messaging.bool_objc_msgSend_IntPtr (class_ptr, selIsValidTokenInformation_Handle, tokenInformation.Handle);
		}
	}
}
