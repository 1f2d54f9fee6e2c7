/*
 * Exercises the graph object wrappers. It covers creating them empty, from a dictionary or from a
 * coder, comparing them, and reading and writing the typed fields of users, places and locations.
 * Most tests build their input through Wrap, which turns string pairs into a wrapped dictionary.
 * Null arguments are expected to throw ArgumentNullException naming the exact parameter.
 */
using System;
using FacebookSDK;
using MonoTouch.Foundation;
using Xunit;

namespace Tests
{
	public class GraphObjectTests
	{
		/// <summary>
		/// Adds nothing of its own, so the last test can check that a caller-defined subclass still
		/// gets working field accessors.
		/// </summary>
		class CallersUser : FBGraphUser
		{
		}

		/// <summary>
		/// Entries alternate key and value, so Wrap("id", "42", "name", "Ada") yields two keys. The
		/// count must be even, since the last key reads entries[i + 1].
		/// </summary>
		static FBGraphObject Wrap (params string [] entries)
		{
			var dictionary = new NSMutableDictionary ();
			for (int i = 0; i < entries.Length; i += 2)
				dictionary [entries [i]] = new NSString (entries [i + 1]);
			return FBGraphObject.GraphObjectWrappingDictionary (dictionary);
		}

		[Fact]
		public void StaticCallsRejectNullBeforeAnyMessage ()
		{
			// The ParamName checks pin the exact argument names, so renaming a parameter breaks
			// these assertions.
			Assert.Equal ("jsonDictionary", Assert.Throws<ArgumentNullException> (() => FBGraphObject.GraphObjectWrappingDictionary (null)).ParamName);
			Assert.Equal ("anObject", Assert.Throws<ArgumentNullException> (() => FBGraphObject.IsEquals (null, new FBGraphObject ())).ParamName);
			Assert.Equal ("anotherObject", Assert.Throws<ArgumentNullException> (() => FBGraphObject.IsEquals (new FBGraphObject (), null)).ParamName);
			Assert.Equal ("tokenInformation", Assert.Throws<ArgumentNullException> (() => FBSessionTokenCachingStrategy.IsValidTokenInformation (null)).ParamName);
		}

		[Fact]
		public void CreatesGraphObjects ()
		{
			// A missing key reads as null rather than throwing, both for the factory and for the
			// parameterless constructor.
			Assert.Null (FBGraphObject.GraphObject () ["id"]);
			Assert.Null (new FBGraphObject () ["id"]);
			Assert.Equal ("42", Wrap ("id", "42") ["id"].ToString ());
			// The coder uses the same keys as the dictionary form, and the user constructor reads
			// its typed fields from them.
			var coder = new NSCoder ();
			coder.Encode (new NSString ("7"), "id");
			coder.Encode (new NSString ("Ada"), "first_name");
			var user = new FBGraphUser (coder);
			Assert.Equal ("7", user.Id);
			Assert.Equal ("Ada", user.FirstName);
		}

		[Fact]
		public void ComparesById ()
		{
			// Only the id decides equality: same id with different other fields is equal, and two
			// objects with no id are unequal even to each other.
			Assert.True (FBGraphObject.IsEquals (Wrap ("id", "42", "name", "Ada"), Wrap ("id", "42", "link", "ada.example")));
			Assert.False (FBGraphObject.IsEquals (Wrap ("id", "42", "name", "Ada"), Wrap ("id", "43", "name", "Ada")));
			Assert.False (FBGraphObject.IsEquals (FBGraphObject.GraphObject (), FBGraphObject.GraphObject ()));
		}

		[Fact]
		public void ReadsAndWritesUserFields ()
		{
			// Built from the wrapper's Handle, so the user reads the very dictionary that Wrap
			// filled.
			var user = new FBGraphUser (Wrap ("id", "42", "name", "Ada Lovelace", "first_name", "Ada", "last_name", "Lovelace", "username", "ada", "birthday", "12/10/1815", "link", "ada.example").Handle);
			Assert.Equal (new [] { "42", "Ada Lovelace", "Ada", "Lovelace", "ada", "12/10/1815", "ada.example" }, new [] { user.Id, user.Name, user.FirstName, user.LastName, user.Username, user.Birthday, user.Link });
			Assert.Null (user.MiddleName);
			var other = new FBGraphUser ();
			other.MiddleName = "Augusta";
			Assert.Equal ("Augusta", other.MiddleName);
			// Assigning null throws instead of clearing the field.
			Assert.Throws<ArgumentNullException> (() => other.MiddleName = null);
		}

		[Fact]
		public void KeepsUserLocation ()
		{
			var user = new FBGraphUser ();
			Assert.Null (user.Location);
			var place = new FBGraphPlace ();
			user.Location = place;
			// Same, not Equal: the getter hands back the instance that was assigned, not a fresh
			// wrapper.
			Assert.Same (place, user.Location);
		}

		[Fact]
		public void ReadsAndWritesPlaceAndItsLocation ()
		{
			var place = new FBGraphPlace ();
			place.Category = "City";
			place.Location = new FBGraphLocation ();
			place.Location.City = "London";
			place.Location.Zip = "W1";
			// Coordinates are NSNumber values, so they are compared through DoubleValue.
			place.Location.Latitude = NSNumber.FromDouble (51.5);
			place.Location.Longitude = NSNumber.FromDouble (-0.12);
			Assert.Equal ("City", place.Category);
			Assert.Equal ("London", place.Location.City);
			Assert.Equal ("W1", place.Location.Zip);
			Assert.Equal (51.5, place.Location.Latitude.DoubleValue);
			Assert.Equal (-0.12, place.Location.Longitude.DoubleValue);
		}

		[Fact]
		public void CallersSubclassSetsAndReadsFields ()
		{
			var user = new CallersUser ();
			user.FirstName = "Ada";
			Assert.Equal ("Ada", user.FirstName);
		}
	}
}
