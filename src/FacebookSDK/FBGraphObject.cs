using System;
using System.ComponentModel;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;

namespace FacebookSDK
{
	[Register ("FBGraphObject", true)]
	public class FBGraphObject : NSMutableDictionary
	{
		#region Selectors
		private const string selGraphObject = "graphObject";
		
		private static readonly IntPtr selGraphObjectHandle = Selector.GetHandle ("graphObject");
		
		/*
		 * @method
		 * @abstract Creates a strongly typed collection around the NSMutableDictionary.
		 * @result An instance of FBGraphObject
		 */
		[Export ("graphObject")]
		public static FBGraphObject GraphObject()
		{
			// The native factory returns an object the runtime maps back to a managed wrapper; the
			// cast throws if that wrapper is not an FBGraphObject.
			return (FBGraphObject) Runtime.GetNSObject  (Messaging.IntPtr_objc_msgSend (class_ptr, selGraphObjectHandle));
		}

		private const string selGraphObjectWrappingDictionary_ = "graphObjectWrappingDictionary:";
		private static readonly IntPtr selGraphObjectWrappingDictionary_Handle = Selector.GetHandle ("graphObjectWrappingDictionary:");
		
		/*
		 * @method
		 * @abstract Creates a strongly typed collection out of unstructured JSON data.
		 * @param jsonDictionary The dictionary to wrap.
		 * @result An instance of FBGraphObject.
		 */
		[Export ("graphObjectWrappingDictionary:")]
		public static FBGraphObject GraphObjectWrappingDictionary (NSDictionary jsonDictionary)
		{
			// Checked here because a null reference has no Handle to pass to the native call.
			if (jsonDictionary == null)
				throw new ArgumentNullException ("jsonDictionary");
			return (FBGraphObject) Runtime.GetNSObject (Messaging.IntPtr_objc_msgSend_IntPtr (class_ptr, selGraphObjectWrappingDictionary_Handle, jsonDictionary.Handle));
		}

		private const string selIsGraphObjectIDSameAs_ = "isGraphObjectID:sameAs:";
		private static readonly IntPtr selIsGraphObjectIDSameAs_Handle = Selector.GetHandle ("isGraphObjectID:sameAs:");
		
		/*
		 * @method
		 * @abstract Checks if two FBGraphUser, or FBGraphPlace, objects represent the same object.
		 * @discussion Use it instead of the isEqual: method when comparing FBGraphUser objects.
		 * @param anObject Object to check.
		 * @param anotherObject Object to compare.
		 * @result True if both objects represent the same object.
		 */
		[Export ("isGraphObjectID:sameAs:")]
		public static bool IsEquals (FBGraphObject anObject, FBGraphObject anotherObject)
		{
			if (anObject == null)
				throw new ArgumentNullException ("anObject");
			if (anotherObject == null)
				throw new ArgumentNullException ("anotherObject");
			// Compares by graph object id rather than dictionary contents, so two wrappers with
			// different field sets can still be equal.
			return Messaging.bool_objc_msgSend_IntPtr_IntPtr (class_ptr, selIsGraphObjectIDSameAs_Handle, anObject.Handle, anotherObject.Handle);
		}
		#endregion
	
		#region Constructors
		/// <summary>
		/// Looked up once by native class name; every static factory below sends its message to
		/// this class object, so the name must match the registered native class.
		/// </summary>
		private static readonly IntPtr class_ptr = Class.GetHandle ("FBGraphObject");
		
		public override System.IntPtr ClassHandle {
			get { return class_ptr; }
		}

		[Export ("init")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphObject () : base (NSObjectFlag.Empty)
		{
			// Set before any message is sent: true only when this exact binding type is
			// constructed, so calls go straight to the native object; a managed subclass from
			// another assembly sends init to the superclass instead, so the native class does not
			// route the call back into managed overrides.
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (Handle, Selector.Init);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.Init);
			}
		}
		
		/// <summary>
		/// Builds the native object from archived data; coder must not be null, since its Handle is
		/// read unchecked.
		/// </summary>
		[Export ("initWithCoder:")]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphObject (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend_IntPtr (Handle, Selector.InitWithCoder, coder.Handle);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper_IntPtr (SuperHandle, Selector.InitWithCoder, coder.Handle);
			}
		}
		
		/// <summary>
		/// Skips native init; the caller must assign Handle before use.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphObject (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		
		/// <summary>
		/// Wraps an existing native object without sending init or taking a new one.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public FBGraphObject (IntPtr handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == ApiDefinition.Messaging.this_assembly;
		}
		#endregion
	}
}
