// The start: `dotnet run --project host -- --with-server` starts the server stand-in in this
// process (free ports of 127.0.0.1), runs the game's startup against it to the base view, prints
// the client's log, and stops the stand-in. Exit code 0 once the base view is up, 1 if the game
// quit or didn't get there in time. Against a stand-in started on its own
// (`dotnet run --project stubs/GameServer`): --status URL --gateway PORT --combat PORT --cert FILE
// (the certificate file it writes); the game then runs on after the base view until an empty
// line or the end of the input.
// The player is a new guest, or with --guest-token TOKEN the guest of that token (each run prints
// the guest token it played with).
extern alias server;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using server::GameServer;
using UnityEngine;

namespace GameHost
{
	public static class Program
	{
		private const float STARTUP_TIMEOUT_SECONDS = 120f;
		/// <summary>Where the game saves the token the gateway gives a new guest.</summary>
		private const string GUEST_TOKEN_PREF = "GuestToken";

		public static int Main(string[] args)
		{
			Dictionary<string, string> options = new Dictionary<string, string>();
			for (int i = 0; i < args.Length; i++)
			{
				options[args[i]] = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[++i] : string.Empty;
			}

			StandInServer server = null;
			string statusUrl;
			int gatewayPort, combatPort;
			X509Certificate2 certificate;
			if (options.ContainsKey("--with-server"))
			{
				server = new StandInServer();
				server.Start();
				statusUrl = server.StatusUrl;
				gatewayPort = server.GatewayPort;
				combatPort = server.Combat.Port;
				certificate = X509CertificateLoader.LoadCertificate(server.Certificate.RawData);
				Console.WriteLine("Server stand-in: status " + statusUrl + ", gateway 127.0.0.1:" + gatewayPort + ", combat 127.0.0.1:" + combatPort);
			}
			else if (options.ContainsKey("--status") && options.ContainsKey("--gateway") && options.ContainsKey("--combat") && options.ContainsKey("--cert"))
			{
				statusUrl = options["--status"];
				gatewayPort = int.Parse(options["--gateway"]);
				combatPort = int.Parse(options["--combat"]);
				certificate = X509CertificateLoader.LoadCertificateFromFile(options["--cert"]);
			}
			else
			{
				Console.Error.WriteLine("usage: Host --with-server | --status URL --gateway PORT --combat PORT --cert FILE [--guest-token TOKEN]");
				return 2;
			}

			try
			{
				Game.Game game = Host.CreateScene(Host.FindDataPath());
				string guestToken = options.ContainsKey("--guest-token") ? options["--guest-token"] : string.Empty;
				Host.Start(game, Host.LaunchParameters(statusUrl, gatewayPort, combatPort, guestToken), gatewayPort, certificate);
				bool ready = Host.RunUntil(Host.InBaseView, STARTUP_TIMEOUT_SECONDS);
				Console.WriteLine(ready ? "Base view reached: player " + Game.Config.Inst.USER_ID : "Base view not reached" + (Application.quitRequested ? " (the game quit)" : " in " + STARTUP_TIMEOUT_SECONDS + " seconds"));
				Console.WriteLine("Guest token: " + PlayerPrefs.GetString(GUEST_TOKEN_PREF, guestToken));
				if (ready && server == null)
				{
					Console.WriteLine("Running; an empty line quits");
					bool quit = false;
					new Thread(delegate()
					{
						string line;
						while ((line = Console.ReadLine()) != null && line.Trim().Length > 0)
						{
						}
						quit = true;
					}) { IsBackground = true }.Start();
					// Frames are the game's clock: run on at their pace in real time.
					while (!quit && !Application.quitRequested)
					{
						Engine.RunFrame(Host.FRAME_SECONDS);
						Thread.Sleep((int)(Host.FRAME_SECONDS * 1000));
					}
				}
				Engine.Quit();
				return ready ? 0 : 1;
			}
			finally
			{
				if (server != null)
				{
					server.Dispose();
				}
			}
		}
	}
}
