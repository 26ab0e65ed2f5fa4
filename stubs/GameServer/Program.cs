// Stand-in for the game's servers: starts StandInServer on 127.0.0.1 and runs until Enter or
// Ctrl+C. Usage: GameServer [httpPort gatewayPort] (free ports when not given). It prints the
// status URL, the gateway port and the file that holds its self-signed certificate, which the
// client is given to trust.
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
				new Thread(delegate() { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
				stop.WaitOne();
			}
			return 0;
		}
	}
}
