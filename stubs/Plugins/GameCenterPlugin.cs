// Stands in for the platform game service (Game Center) and the native iOS plug-in that the game
// links in as "__Internal" to reach it: isGameCenterAuthenticationAvailable and
// authenticateGameCenter, whose answer the plug-in hands back to OnGameCenterLogin as a JSON
// message. Nobody is signed in, so the service isn't available and authentication answers with an
// error message.
using System;

public static class GameCenterPlugin
{
	public static bool isGameCenterAuthenticationAvailable()
	{
		return false;
	}

	public static void authenticateGameCenter(Action<string> onGameCenterLogin)
	{
		onGameCenterLogin("{\"error\":\"No player signed in to Game Center\",\"errorCode\":\"notSignedIn\"}");
	}
}
