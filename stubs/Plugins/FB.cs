// Stands in for the Facebook SDK's FB and FBResult (the social sign-in SDK, global namespace), for
// the calls that UserAccountManager makes. Nobody is signed in: IsLoggedIn is false, Init completes
// at once, and Login answers its callback with an error, as when the player doesn't sign in.
using System;

public static class FB
{
	public static bool IsLoggedIn
	{
		get { return false; }
	}

	public static string UserId
	{
		get { return string.Empty; }
	}

	public static string AccessToken
	{
		get { return string.Empty; }
	}

	/// <summary>No app is configured with the stand-in.</summary>
	public static string AppId
	{
		get { return string.Empty; }
	}

	public static void Init(Action onInitComplete)
	{
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		callback(new FBResult("No user signed in to Facebook"));
	}

	/// <summary>Nobody is signed in, so there is nothing to sign out.</summary>
	public static void Logout()
	{
	}
}

public class FBResult
{
	public FBResult(string error)
	{
		Error = error;
	}

	public string Error { get; private set; }
}
