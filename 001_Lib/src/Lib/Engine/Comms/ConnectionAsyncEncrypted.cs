using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Lib.Core.Logging;

namespace Lib.Engine.Comms
{
	/// <summary>
	/// A ConnectionAsync inside TLS, for the host name that it is given. The server's certificate
	/// is checked as any TLS client checks it: the name must match and the chain must end in a
	/// trusted root, either the system's or one of TrustedCertificates (the certificates this run
	/// was given to trust, as X509Loader adds its bundled ones to the player's store).
	/// </summary>
	public class ConnectionAsyncEncrypted : ConnectionAsync
	{
		private static Logger log = Log.GetLoggerForClass(typeof(ConnectionAsyncEncrypted));

		public static readonly X509Certificate2Collection TrustedCertificates = new X509Certificate2Collection();

		protected override Stream OpenStream(NetworkStream stream, string hostName)
		{
			SslStream ssl = new SslStream(stream, false, ValidateServerCertificate);
			ssl.AuthenticateAsClient(hostName);
			return ssl;
		}

		private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if (errors == SslPolicyErrors.None)
			{
				return true;
			}
			// Only a chain that the system doesn't trust gets a second look, against the
			// certificates given for this run. A wrong name or a missing certificate fails.
			if (errors != SslPolicyErrors.RemoteCertificateChainErrors || TrustedCertificates.Count == 0)
			{
				log.Error("Server certificate rejected: ", errors);
				return false;
			}
			using (X509Chain own = new X509Chain())
			{
				own.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
				own.ChainPolicy.CustomTrustStore.AddRange(TrustedCertificates);
				own.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				bool trusted = own.Build(new X509Certificate2(certificate));
				if (!trusted)
				{
					log.Error("Server certificate rejected: not issued by a trusted certificate");
				}
				return trusted;
			}
		}
	}
}
