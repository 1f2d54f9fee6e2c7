/*
 * Exercises the token caching strategy. It covers storing, fetching and clearing a token
 * dictionary under a key name, the shared default instance, and the validity check. Each test uses
 * its own key name so stored entries from different tests do not collide.
 */
using System;
using FacebookSDK;
using MonoTouch.Foundation;
using Xunit;

namespace Tests
{
	public class TokenCacheTests
	{
		/// <summary>
		/// Only forwards the key name, to check that a derived strategy keeps caching, fetching and
		/// clearing intact.
		/// </summary>
		class CallersStrategy : FBSessionTokenCachingStrategy
		{
			public CallersStrategy (string tokenInformationKeyName) : base (tokenInformationKeyName)
			{
			}
		}

		/// <summary>
		/// Builds the smallest token dictionary, with just a "token" entry.
		/// </summary>
		static NSMutableDictionary Token (string token)
		{
			var tokenInformation = new NSMutableDictionary ();
			tokenInformation ["token"] = new NSString (token);
			return tokenInformation;
		}

		[Fact]
		public void CachesFetchesAndClearsUnderKeyName ()
		{
			var strategy = new FBSessionTokenCachingStrategy ("cache test");
			var tokenInformation = Token ("abc");
			tokenInformation ["expires"] = new NSString ("tomorrow");
			strategy.CacheTokenInformation (tokenInformation);
			// A new instance with the same key name sees the cached data, so storage outlives the
			// strategy object and is looked up by name alone.
			var fetched = new FBSessionTokenCachingStrategy ("cache test").FetchTokenInformation ();
			Assert.Equal ("abc", fetched ["token"].ToString ());
			Assert.Equal ("tomorrow", fetched ["expires"].ToString ());
			// A different key name finds nothing and returns null.
			Assert.Null (new FBSessionTokenCachingStrategy ("another key").FetchTokenInformation ());
			// After clearing, fetching under the same name returns null.
			strategy.ClearToken ();
			Assert.Null (strategy.FetchTokenInformation ());
			Assert.Equal ("tokenInformationKeyName", Assert.Throws<ArgumentNullException> (() => new FBSessionTokenCachingStrategy ((string) null)).ParamName);
			Assert.Equal ("tokenInformation", Assert.Throws<ArgumentNullException> (() => strategy.CacheTokenInformation (null)).ParamName);
		}

		[Fact]
		public void DefaultInstanceIsShared ()
		{
			// Every call returns the same object, so data cached through one call is visible
			// through the next.
			Assert.Same (FBSessionTokenCachingStrategy.DefaultInstance (), FBSessionTokenCachingStrategy.DefaultInstance ());
			FBSessionTokenCachingStrategy.DefaultInstance ().CacheTokenInformation (Token ("shared"));
			Assert.Equal ("shared", FBSessionTokenCachingStrategy.DefaultInstance ().FetchTokenInformation () ["token"].ToString ());
		}

		[Fact]
		public void ChecksTokenValidity ()
		{
			Assert.True (FBSessionTokenCachingStrategy.IsValidTokenInformation (Token ("abc")));
			// An empty token string is invalid, and so is a dictionary with no "token" entry.
			Assert.False (FBSessionTokenCachingStrategy.IsValidTokenInformation (Token ("")));
			Assert.False (FBSessionTokenCachingStrategy.IsValidTokenInformation (new NSDictionary ()));
		}

		[Fact]
		public void CallersSubclassCachesFetchesAndClears ()
		{
			var strategy = new CallersStrategy ("subclass test");
			strategy.CacheTokenInformation (Token ("abc"));
			Assert.Equal ("abc", strategy.FetchTokenInformation () ["token"].ToString ());
			strategy.ClearToken ();
			Assert.Null (strategy.FetchTokenInformation ());
		}
	}
}
