// Stand-in for the game's servers: starts StandInServer on 127.0.0.1 and runs until Enter or
// Ctrl+C. Usage: GameServer [httpPort gatewayPort] (free ports when not given). It prints the
// status URL, the gateway port and the file that holds its self-signed certificate, which the
// client is given to trust. The console command "attack PLAYER [ATTACKERS [DEFENDERS]]" attacks
// the player's base (ship types, comma lists: raider against frigate,frigate when not given); any
// other line stops it.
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
				new Thread(delegate() { if (Command(server, Console.ReadLine())) stop.Set(); }) { IsBackground = true }.Start();
				stop.WaitOne();
			}
			return 0;
		}

		/// <summary>
		/// Runs the console's attack commands until another line comes; true for that line (to
		/// stop), false at the end of the input.
		/// </summary>
		private static bool Command(StandInServer server, string line)
		{
			for (; line != null; line = Console.ReadLine())
			{
				string[] t = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (t.Length < 2 || t[0] != "attack")
				{
					return true;
				}
				Console.WriteLine("battle: " + server.AttackBase(t[1], t.Length > 2 ? t[2] : "raider", t.Length > 3 ? t[3] : "frigate,frigate"));
			}
			return false;
		}
	}
}
