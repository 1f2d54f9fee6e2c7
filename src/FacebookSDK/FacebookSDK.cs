/*
 * Declares, for the MonoTouch binding generator, two Objective-C graph object classes: a place
 * with id, name, category and a nested location, and a location with address strings and NSNumber
 * coordinates. Each Export names the Objective-C property that the C# accessor maps to.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using MonoTouch.ObjCRuntime;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace FacebookSDK {
	// @interface FBGraphPlace : FBGraphObject
	[BaseType (typeof(FBGraphObject))]
	public partial interface FBGraphPlace {
		/// <summary>
		/// [New] gives the generated property the C# new modifier, so it hides any inherited member
		/// of the same name.
		/// </summary>
		[Export ("id")]
		[New]
		string Id { get; set; }

		[Export ("name")]
		[New]
		string Name { get; set; }

		[Export ("category")]
		[New]
		string Category { get; set; }

		// @property (nonatomic, retain) FBGraphLocation * location;
		[Export ("location", ArgumentSemantic.Retain)]
		FBGraphLocation Location { get; set; }
	}

	// @interface FBGraphLocation : FBGraphObject
	[BaseType (typeof(FBGraphObject))]
	public partial interface FBGraphLocation {
		/// <summary>
		/// These string properties also hide inherited members, while the coordinates below are
		/// NSNumber objects that callers must unwrap to get numeric values.
		/// </summary>
		[Export ("street")]
		[New]
		string Street { get; set; }

		[Export ("city")]
		[New]
		string City { get; set; }

		[Export ("state")]
		[New]
		string State { get; set; }

		[Export ("country")]
		[New]
		string Country { get; set; }

		[Export ("zip")]
		[New]
		string Zip { get; set; }

		// @property (nonatomic, retain) NSNumber * latitude;
		[Export ("latitude", ArgumentSemantic.Retain)]
		NSNumber Latitude { get; set; }

		// @property (nonatomic, retain) NSNumber * longitude;
		[Export ("longitude", ArgumentSemantic.Retain)]
		NSNumber Longitude { get; set; }
	}
}
