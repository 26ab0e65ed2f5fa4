// Stands in for UnityEngine.WWW: a web request done for real with HttpClient (GET, or POST when
// there is post data). A coroutine that yields it waits until it is done. error is null on
// success, else the HTTP status ("404 Not Found") or the failure's message. A downloaded image
// becomes a texture of the size its PNG header gives (8x8, Unity's "?" image, for other data).
// An https server's certificate must be trusted by the system or be one of TrustedCertificates
// (those the host was given to trust for the run), as a player's own store would hold them.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		public static readonly X509Certificate2Collection TrustedCertificates = new X509Certificate2Collection();

		private static readonly HttpClient sClient = new HttpClient(new SocketsHttpHandler { SslOptions = new SslClientAuthenticationOptions { RemoteCertificateValidationCallback = Trusted } });

		private readonly string mUrl;
		private volatile bool mDone;
		private byte[] mBytes;
		private string mError;

		/// <summary>Escapes text for a URL's query: spaces as '+', the rest as %XX.</summary>
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form.data, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } })
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			mUrl = url;
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
			}
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> h in headers)
				{
					if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
					{
						request.Content.Headers.Remove(h.Key);
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				}
			}
			Task.Run(() => Send(request));
		}

		private async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await sClient.SendAsync(request))
				{
					mBytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
					{
						mError = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				mError = e.Message;
				mBytes = new byte[0];
			}
			mDone = true;
		}

		public override bool keepWaiting
		{
			get { return !mDone; }
		}

		public bool isDone
		{
			get { return mDone; }
		}

		public string url
		{
			get { return mUrl; }
		}

		public string error
		{
			get { return mDone ? mError : null; }
		}

		public byte[] bytes
		{
			get { return mDone ? mBytes : new byte[0]; }
		}

		public int bytesDownloaded
		{
			get { return bytes.Length; }
		}

		public string text
		{
			get { return mDone ? Encoding.UTF8.GetString(mBytes) : ""; }
		}

		public Texture2D textureNonReadable
		{
			get
			{
				byte[] b = bytes;
				bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == (byte)'P' && b[2] == (byte)'N' && b[3] == (byte)'G';
				Texture2D texture = png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
				texture.name = mUrl;
				return texture;
			}
		}

		private static bool Trusted(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			if (errors != SslPolicyErrors.RemoteCertificateChainErrors || TrustedCertificates.Count == 0)
			{
				return errors == SslPolicyErrors.None;
			}
			using (X509Chain own = new X509Chain())
			{
				own.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
				own.ChainPolicy.CustomTrustStore.AddRange(TrustedCertificates);
				own.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				return own.Build(new X509Certificate2(certificate));
			}
		}

		private static int BigEndian(byte[] b, int at)
		{
			return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
		}

		public void Dispose()
		{
		}
	}
}
