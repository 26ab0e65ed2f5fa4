// Stand-in for the game's servers: starts StandInServer on 127.0.0.1 and runs until Enter or
// Ctrl+C. Usage: GameServer [httpPort gatewayPort] (free ports when not given). It prints the
// status URL, the gateway port and the file that holds its self-signed certificate, which the
// client is given to trust. Console commands, a line each (an empty line stops it):
//   say <channel> <id,tag,name> <text>   says the text in the channel as that player
//   join <player id> <channel>           puts a player into a chat channel
using System;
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
				else
				{
					Console.WriteLine("commands: say <channel> <id,tag,name> <text> | join <player id> <channel> | an empty line stops");
				}
			}
			return false;
		}
	}
}
