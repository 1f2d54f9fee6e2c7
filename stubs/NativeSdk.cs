// Stand-in for the native SDK's classes that the binding wraps, which can't be had here:
// FBGraphObject, a mutable dictionary whose property selectors read and write its entries, its
// subclasses FBGraphUser, FBGraphPlace and FBGraphLocation, and FBSessionTokenCachingStrategy,
// which keeps token information in a stand-in for the user defaults, one store for the process.
using System;
using System.Collections.Generic;

namespace MonoTouch.ObjCRuntime {
	static class NativeSdk {
		const string DefaultKeyName = "FBTokenInformation";
		static readonly Dictionary<string, IntPtr> userDefaults = new Dictionary<string, IntPtr> ();
		static IntPtr defaultInstance;

		internal static void Define ()
		{
			var graphObject = Native.Define ("FBGraphObject", "NSMutableDictionary");
			graphObject.Methods ["init"] = (self, args) => Init (self, new Dictionary<string, IntPtr> ());
			graphObject.Methods ["initWithCoder:"] = (self, args) => Init (self, new Dictionary<string, IntPtr> (Native.Entries (args [0])));
			graphObject.ClassMethods ["graphObject"] = (self, args) => New (self);
			graphObject.ClassMethods ["graphObjectWrappingDictionary:"] = (self, args) => Init (Native.Get (Native.Alloc (self.Handle, null)), Native.Entries (args [0]));
			graphObject.ClassMethods ["isGraphObjectID:sameAs:"] = (self, args) => Bool (Entry (args [0], "id") is object id && id.Equals (Entry (args [1], "id")));
			graphObject.Resolve = Property;
			Native.Define ("FBGraphUser", "FBGraphObject");
			Native.Define ("FBGraphPlace", "FBGraphObject");
			Native.Define ("FBGraphLocation", "FBGraphObject");

			var strategy = Native.Define ("FBSessionTokenCachingStrategy", "NSObject");
			strategy.Methods ["init"] = (self, args) => Init (self, DefaultKeyName);
			strategy.Methods ["initWithUserDefaultTokenInformationKeyName:"] = (self, args) => Init (self, Native.Get (args [0]).Value);
			strategy.Methods ["cacheTokenInformation:"] = (self, args) => userDefaults [(string) self.Value] = Native.Alloc ("NSDictionary", new Dictionary<string, IntPtr> (Native.Entries (args [0])));
			strategy.Methods ["fetchTokenInformation"] = (self, args) => {
				IntPtr tokenInformation;
				userDefaults.TryGetValue ((string) self.Value, out tokenInformation);
				return tokenInformation;
			};
			strategy.Methods ["clearToken"] = (self, args) => Bool (userDefaults.Remove ((string) self.Value));
			strategy.ClassMethods ["defaultInstance"] = (self, args) => defaultInstance != IntPtr.Zero ? defaultInstance : defaultInstance = New (self);
			strategy.ClassMethods ["isValidTokenInformation:"] = (self, args) => Bool (!string.IsNullOrEmpty (Entry (args [0], "token") as string));
		}

		// A getter selector reads the entry named by the selector; setKey: writes the entry key.
		// A string is copied, as the definition's setters without a retain semantic do, since the
		// binding releases its temporary after the call; any other object is kept as it is.
		static Method Property (string selector)
		{
			if (selector.IndexOf (':') < 0)
				return (self, args) => {
					IntPtr value;
					((Dictionary<string, IntPtr>) self.Value).TryGetValue (selector, out value);
					return value;
				};
			if (selector.Length < 5 || !selector.StartsWith ("set") || selector.IndexOf (':') != selector.Length - 1)
				return null;
			var key = char.ToLowerInvariant (selector [3]) + selector.Substring (4, selector.Length - 5);
			return (self, args) => {
				var value = Native.Get (args [0]).Value as string;
				return ((Dictionary<string, IntPtr>) self.Value) [key] = value != null ? Native.Alloc ("NSString", value) : args [0];
			};
		}

		static IntPtr Init (Native self, object value)
		{
			self.Value = value;
			return self.Handle;
		}

		static IntPtr New (Native cls)
		{
			return Native.Send (Native.Alloc (cls.Handle, null), Selector.Init);
		}

		static object Entry (IntPtr dictionary, string key)
		{
			IntPtr value;
			return Native.Entries (dictionary).TryGetValue (key, out value) ? Native.Get (value).Value : null;
		}

		static IntPtr Bool (bool value)
		{
			return value ? (IntPtr) 1 : IntPtr.Zero;
		}
	}
}
