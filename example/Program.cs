/*
 * Builds a graph user from a dictionary holding an id and a name, gives it a place whose location
 * has a city and coordinates, prints them, and compares the user with a second user that carries
 * only the same id. It then caches a token dictionary under its own key name, checks it and
 * fetches it, clears it, and reports whether anything is still cached.
 */
using System;
using FacebookSDK;
using MonoTouch.Foundation;

namespace Example
{
	// Usage: dotnet run --project example [name] [city] [token]
	class Program
	{
		static void Main (string [] args)
		{
			// Each missing argument falls back to a default, so the program also runs with no
			// arguments.
			var name = args.Length > 0 ? args [0] : "Ada Lovelace";
			var city = args.Length > 1 ? args [1] : "London";
			var token = args.Length > 2 ? args [2] : "example-token";

			var fields = new NSMutableDictionary ();
			fields ["id"] = new NSString ("42");
			fields ["name"] = new NSString (name);
			var user = new FBGraphUser (FBGraphObject.GraphObjectWrappingDictionary (fields).Handle);
			var place = new FBGraphPlace ();
			// The bound setters throw ArgumentNullException on null, so every value set here has
			// to be non-null.
			place.Location = new FBGraphLocation ();
			place.Location.City = city;
			place.Location.Latitude = NSNumber.FromDouble (51.5);
			place.Location.Longitude = NSNumber.FromDouble (-0.12);
			user.Location = place;
			var other = new FBGraphUser ();
			other.Id = "42";
			Console.WriteLine ("user {0}: {1}, in {2} ({3}, {4})", user.Id, user.Name, user.Location.Location.City, user.Location.Location.Latitude.DoubleValue, user.Location.Location.Longitude.DoubleValue);
			Console.WriteLine ("same user as id {0}: {1}", other.Id, FBGraphObject.IsEquals (user, other));

			var strategy = new FBSessionTokenCachingStrategy ("ExampleTokenInformation");
			var tokenInformation = new NSMutableDictionary ();
			tokenInformation ["token"] = new NSString (token);
			strategy.CacheTokenInformation (tokenInformation);
			Console.WriteLine ("cached token valid: {0}", FBSessionTokenCachingStrategy.IsValidTokenInformation (tokenInformation));
			Console.WriteLine ("fetched token: {0}", strategy.FetchTokenInformation () ["token"]);
			strategy.ClearToken ();
			Console.WriteLine ("after clear: {0}", strategy.FetchTokenInformation () == null ? "nothing cached" : "still cached");
		}
	}
}
