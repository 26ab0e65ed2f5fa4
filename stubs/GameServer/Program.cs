// Stand-in for the game's servers: starts StandInServer on 127.0.0.1 and runs until Enter or
// Ctrl+C. Usage: GameServer [httpPort gatewayPort] (free ports when not given). It prints the
// status URL, the gateway port and the file that holds its self-signed certificate, which the
// client is given to trust. Console commands, a line each (an empty line stops it):
//   say <channel> <id,tag,name> <text>   says the text in the channel as that player
//   join <player id> <channel>           puts a player into a chat channel
//   attack <player id> [<ships> [<ships>]]  attacks the player's base (comma lists of ship types:
//                                        raider against frigate,frigate when not given)
//   build <player id> <module id> <seconds>  builds in a module of the player's base for the seconds
//                                        (module ids <player id>02 headquarters, 03 factory, 04 mine)
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int httpPort = args.Length > 1 ? int.Parse(args[0]) : 0;
			int gatewayPort = args.Length > 1 ? int.Parse(args[1]) : 0;
			using (StandInServer server = new StandInServer())
			{
				server.Start(httpPort, gatewayPort);
				string certFile = Path.Combine(Path.GetTempPath(), "gameserver-localhost-" + server.GatewayPort + ".crt");
				File.WriteAllText(certFile, server.Certificate.ExportCertificatePem());
				Console.WriteLine("status: " + server.StatusUrl);
				Console.WriteLine("gateway: localhost (127.0.0.1):" + server.GatewayPort);
				Console.WriteLine("combat: 127.0.0.1:" + server.Combat.Port);
				Console.WriteLine("certificate: " + certFile);
				ManualResetEvent stop = new ManualResetEvent(false);
				Console.CancelKeyPress += delegate(object s, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
				// Without a console (stdin closed) it runs until stopped.
				new Thread(delegate() { if (Commands(server)) stop.Set(); }) { IsBackground = true }.Start();
				stop.WaitOne();
			}
			return 0;
		}

		/// <summary>Runs the console's commands; true at an empty line, false when stdin closes.</summary>
		private static bool Commands(StandInServer server)
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] t = line.Trim().Split(' ', 4);
				if (t[0].Length == 0)
				{
					return true;
				}
				if (t[0] == "say" && t.Length == 4)
				{
					Console.WriteLine("said " + server.Say(t[1], t[2], t[3]));
				}
				else if (t[0] == "join" && t.Length == 3)
				{
					server.JoinChannel(t[1], t[2]);
				}
				else if (t[0] == "attack" && t.Length >= 2)
				{
					string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Console.WriteLine("battle " + server.AttackBase(a[1], a.Length > 2 ? a[2] : "raider", a.Length > 3 ? a[3] : "frigate,frigate"));
				}
				else if (t[0] == "build" && t.Length == 4)
				{
					server.StartConstruction(t[1], t[2], float.Parse(t[3], CultureInfo.InvariantCulture));
				}
				else
				{
					Console.WriteLine("commands: say <channel> <id,tag,name> <text> | join <player id> <channel> | attack <player id> [<ships> [<ships>]] | build <player id> <module id> <seconds> | an empty line stops");
				}
			}
			return false;
		}
	}
}
