// Stand-in for the game's servers, for the client's comms to run against, on 127.0.0.1 only:
// - the status web service (GET /status: the maintenance JSON with gatewaySSL/gatewaySSLHost pointing
//   at this gateway; /echo answers with the method and the body or query it got; anything else is
//   404);
// - the TLS gateway, with a self-signed certificate for localhost made at start. Each message is a
//   CalvoLio-serialized Action framed by the client's ActionFraming. It authenticates any UserInfo
//   (a new player id on first sight; a guest by its token, StandInServer.Guests.cs), answers pings, and answers base, sector, hydra and framework
//   messages from the state it keeps for the run, in the client's line format.
// - the studio's login page and the framework's account-link endpoints (StandInServer.Accounts.cs).
// - the dialogs' answers: release notes and their images (over TLS), the player info's XP and free
//   rename, the ship factory's hull, renames, leaderboards, the relocation's friends
//   (StandInServer.Dialogs.cs).
// - the player's base: its objects, protection, home and missions, and changes to them (StandInServer.Base.cs).
// - the chat: channels, their players, lines said in them relayed to their players (StandInServer.Chat.cs).
// Tests start it in-process on free ports; Program.cs starts it as a console program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using com.belvora.net.proto;
using Lib.Engine.Comms;
using Action = com.belvora.net.proto.Action;

namespace GameServer
{
	public partial class StandInServer : IDisposable
	{
		private readonly CalvoLio mModel = new CalvoLio();
		private readonly object mLock = new object();
		private HttpListener mHttp;
		private TcpListener mGateway;
		private readonly List<Session> mSessions = new List<Session>();

		// The state kept for the run.
		private readonly Dictionary<string, string> mPlayers = new Dictionary<string, string>();
		private readonly Dictionary<string, Dictionary<string, string>> mBaseProperties = new Dictionary<string, Dictionary<string, string>>();
		private readonly Dictionary<string, int> mHydraTasks = new Dictionary<string, int>();
		private readonly Dictionary<string, string> mFrameworkData = new Dictionary<string, string>();
		// From 1001: the client takes "1000" for its local default, nobody signed in.
		private int mNextPlayerId = 1001;

		public X509Certificate2 Certificate { get; private set; }
		public int HttpPort { get; private set; }
		public int GatewayPort { get; private set; }
		/// <summary>The combat server stand-in, started with the rest on a free port.</summary>
		public readonly CombatServer Combat = new CombatServer();
		/// <summary>The framework calls the clients made: "endpointId data".</summary>
		public readonly List<string> FrameworkCalls = new List<string>();
		/// <summary>Generic events logged by the clients: "tag data".</summary>
		public readonly List<string> LoggedEvents = new List<string>();
		/// <summary>While false the gateway reads but answers nothing, as a link that stopped.</summary>
		public volatile bool Answering = true;
		/// <summary>The lines every player's base sends after "r" when the player joins it: the A/B
		/// config and the game flags (none by default); a test may add any base line.</summary>
		public readonly List<string> BaseLinesOnJoin = new List<string> { "abt,,", "cgf" };
		/// <summary>When set, the next authentication is answered with this (once) instead of success.</summary>
		public volatile AuthenticationResponse NextAuthentication;
		/// <summary>The status service's JSON; a test may set another (maintenance, a minimum version).</summary>
		public volatile string StatusJson = "{\"maintenance\":false,\"minVersion\":\"v1.v1\",\"clientIp\":\"127.0.0.1\"," +
			"\"gateway\":\"127.0.0.1\",\"gatewaySSL\":\"127.0.0.1\",\"gatewaySSLHost\":\"localhost\",\"CDNVersion\":\"\"}";

		public string StatusUrl
		{
			get { return "http://127.0.0.1:" + HttpPort + "/status"; }
		}

		public void Start(int httpPort = 0, int gatewayPort = 0)
		{
			Certificate = MakeCertificate();

			HttpPort = httpPort > 0 ? httpPort : FreePort();
			mHttp = new HttpListener();
			mHttp.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
			mHttp.Start();
			StartThread(HttpLoop);

			mGateway = new TcpListener(IPAddress.Loopback, gatewayPort);
			mGateway.Start();
			GatewayPort = ((IPEndPoint)mGateway.LocalEndpoint).Port;
			StartThread(AcceptLoop);
			StartWhatsNew();
			Combat.Start();
		}

		/// <summary>A port of 127.0.0.1 that nothing listens on (the test of refused ports uses it).</summary>
		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>Sends a player broadcast, with its text per language, to every authenticated player.</summary>
		public void Broadcast(string text, Dictionary<string, string> localised)
		{
			GPPlayerBroadcastMessage msg = new GPPlayerBroadcastMessage();
			msg.text = text;
			foreach (KeyValuePair<string, string> l in localised)
			{
				msg.localisation.Add(new GPPlayerBroadcastLocalisedMessage { lang = l.Key, text = l.Value });
			}
			foreach (Session s in Sessions())
			{
				if (s.PlayerId != null)
				{
					s.Send(ActionHandler.GP_SERVER, GPActions.PLAYER_BROADCAST_MESSAGE, msg);
				}
			}
		}

		public void Dispose()
		{
			if (mHttp != null)
			{
				mHttp.Close();
			}
			if (mGateway != null)
			{
				mGateway.Stop();
			}
			StopWhatsNew();
			Combat.Dispose();
			foreach (Session s in Sessions())
			{
				s.Close();
			}
		}

		private List<Session> Sessions()
		{
			lock (mLock)
			{
				return new List<Session>(mSessions);
			}
		}

		private static X509Certificate2 MakeCertificate()
		{
			using (RSA rsa = RSA.Create(2048))
			{
				CertificateRequest req = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				SubjectAlternativeNameBuilder san = new SubjectAlternativeNameBuilder();
				san.AddDnsName("localhost");
				san.AddIpAddress(IPAddress.Loopback);
				req.CertificateExtensions.Add(san.Build());
				req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, false));
				req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
				using (X509Certificate2 cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30)))
				{
					return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
				}
			}
		}

		private static void StartThread(ThreadStart loop)
		{
			Thread t = new Thread(loop);
			t.IsBackground = true;
			t.Start();
		}

		#region Status web service

		private void HttpLoop()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = mHttp.GetContext();
				}
				catch (Exception)
				{
					return; // closed
				}
				try
				{
					string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
					string path = ctx.Request.Url.AbsolutePath;
					string answer = null;
					if (path == "/status")
					{
						answer = StatusJson;
						ctx.Response.ContentType = "application/json";
					}
					else if (path == LOGIN_PAGE_PATH)
					{
						answer = LoginPage();
						ctx.Response.ContentType = "text/html";
					}
					else if (path == "/echo")
					{
						answer = ctx.Request.HttpMethod + " " + (body.Length > 0 ? body : ctx.Request.Url.Query.TrimStart('?'));
					}
					else
					{
						ctx.Response.StatusCode = 404;
						answer = "not found";
					}
					byte[] bytes = Encoding.UTF8.GetBytes(answer);
					ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
					ctx.Response.Close();
				}
				catch (Exception)
				{
					// The client went away.
				}
			}
		}

		#endregion
		#region Gateway

		private void AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = mGateway.AcceptTcpClient();
				}
				catch (Exception)
				{
					return; // stopped
				}
				Session s = new Session(this, client);
				lock (mLock)
				{
					mSessions.Add(s);
				}
				StartThread(s.Run);
			}
		}

		private class Session
		{
			private readonly StandInServer mServer;
			private readonly TcpClient mClient;
			private SslStream mStream;
			private readonly object mWriteLock = new object();
			public string PlayerId;

			public Session(StandInServer server, TcpClient client)
			{
				mServer = server;
				mClient = client;
			}

			public void Run()
			{
				try
				{
					mStream = new SslStream(mClient.GetStream(), false);
					mStream.AuthenticateAsServer(mServer.Certificate);
					MemoryStream buffer = new MemoryStream();
					byte[] read = new byte[8192];
					int n;
					while ((n = mStream.Read(read, 0, read.Length)) > 0)
					{
						ActionFraming.Append(buffer, read, 0, n);
						byte[] body;
						while ((body = ActionFraming.TakeFrame(buffer)) != null)
						{
							if (mServer.Answering)
							{
								Handle((Action)mServer.Decode(body, typeof(Action)));
							}
						}
					}
				}
				catch (Exception e)
				{
					// The client went away or refused the certificate.
					Console.WriteLine("GameServer: gateway session ended: " + e.Message);
				}
				Close();
			}

			public void Close()
			{
				lock (mServer.mLock)
				{
					mServer.mSessions.Remove(this);
				}
				mClient.Close();
			}

			public void Send(ActionHandler handler, GPActions actionId, object payload)
			{
				Action action = new Action();
				action.handler = handler;
				action.actionId = (int)actionId;
				if (payload != null)
				{
					action.payload = mServer.Encode(payload);
				}
				Send(action);
			}

			private void Send(Action action)
			{
				action.timestamp = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				byte[] frame = ActionFraming.Frame(mServer.Encode(action));
				lock (mWriteLock)
				{
					mStream.Write(frame, 0, frame.Length);
					mStream.Flush();
				}
			}

			private void Handle(Action action)
			{
				if (action.handler == ActionHandler.GATEWAY && action.actionId == (int)Actions.AUTHENTICATE)
				{
					UserInfo info = (UserInfo)mServer.Decode(action.payload, typeof(UserInfo));
					bool isNew;
					string newGuestToken;
					PlayerId = mServer.PlayerFor(info, out isNew, out newGuestToken);
					Action reply = new Action();
					reply.handler = ActionHandler.GATEWAY;
					reply.actionId = (int)Actions.AUTHENTICATE;
					AuthenticationResponse answer = mServer.NextAuthentication;
					mServer.NextAuthentication = null;
					if (answer != null && !answer.authenticated)
					{
						PlayerId = null;
					}
					reply.payload = mServer.Encode(answer ?? new AuthenticationResponse { authenticated = true, playerid = PlayerId, isNew = isNew, code = newGuestToken == null ? "LOGIN_SUCCESS" : "LOGIN_SUCCESS_GUEST|" + newGuestToken, sessionId = Guid.NewGuid().ToString("N") });
					Send(reply);
				}
				else if (action.handler == ActionHandler.GP_GATEWAY && action.actionId == (int)GPActions.PING)
				{
					GPGatewayPing ping = (GPGatewayPing)mServer.Decode(action.payload, typeof(GPGatewayPing));
					Send(ActionHandler.GP_GATEWAY, GPActions.PING_RESPONSE, new GPGatewayPong { time = ping.time });
				}
				else if (action.handler == ActionHandler.GP_GATEWAY && action.actionId == (int)GPActions.DISCONNECT)
				{
					Close();
				}
				else if (action.handler == ActionHandler.GP_SERVER && PlayerId == null)
				{
					Send(ActionHandler.GP_GATEWAY, GPActions.errorRes, new ErrorResponse { errorCode = ErrorCodes.AUTHORIZATION_REQUIRED, errorMessage = "Authenticate first" });
				}
				else if (action.handler == ActionHandler.GP_SERVER)
				{
					HandleServerMessage((GPActions)action.actionId, action.payload);
				}
			}

			private void HandleServerMessage(GPActions actionId, byte[] payload)
			{
				switch (actionId)
				{
					case GPActions.PING:
						Send(ActionHandler.GP_SERVER, GPActions.PING_RESPONSE, null);
						break;
					case GPActions.BASE_MESSAGE:
						GPBaseMessage baseMsg = (GPBaseMessage)mServer.Decode(payload, typeof(GPBaseMessage));
						string baseAnswer = mServer.AnswerBase(PlayerId, baseMsg.msg);
						if (baseAnswer.Length > 0)
						{
							Send(ActionHandler.GP_SERVER, GPActions.BASE_RESPONSE, new GPBaseResponse { msg = baseAnswer });
						}
						break;
					case GPActions.SECTOR_MESSAGE:
						GPSectorMessage sectorMsg = (GPSectorMessage)mServer.Decode(payload, typeof(GPSectorMessage));
						Send(ActionHandler.GP_SERVER, GPActions.SECTOR_RESPONSE, new GPSectorMessage { mapId = sectorMsg.mapId, msg = mServer.AnswerSector(this, sectorMsg.mapId, sectorMsg.msg) });
						break;
					case GPActions.HYDRA_MESSAGE:
						GPHydraMessage hydraMsg = (GPHydraMessage)mServer.Decode(payload, typeof(GPHydraMessage));
						string hydraAnswer = mServer.AnswerHydra(PlayerId, hydraMsg.taskType, hydraMsg.msg);
						if (hydraAnswer != null)
						{
							Send(ActionHandler.GP_SERVER, GPActions.HYDRA_RESPONSE, new GPHydraResponse { msg = hydraAnswer });
						}
						break;
					case GPActions.FRAMEWORK_MESSAGE:
						GPFrameworkApiMessage fwMsg = (GPFrameworkApiMessage)mServer.Decode(payload, typeof(GPFrameworkApiMessage));
						Send(ActionHandler.GP_SERVER, GPActions.FRAMEWORK_RESPONSE, mServer.AnswerAccountLink(PlayerId, fwMsg) ?? mServer.AnswerReleaseNotes(fwMsg) ?? mServer.AnswerFramework(PlayerId, fwMsg));
						break;
					case GPActions.LOG_GENERIC_EVENT:
						GPLogGenericEventMessage ev = (GPLogGenericEventMessage)mServer.Decode(payload, typeof(GPLogGenericEventMessage));
						lock (mServer.mLock)
						{
							mServer.LoggedEvents.Add(ev.tag + " " + ev.data);
						}
						break;
				}
			}
		}

		#endregion
		#region Answers, from the state kept for the run

		private string PlayerFor(UserInfo info, out bool isNew, out string newGuestToken)
		{
			newGuestToken = null;
			string key = info.socialNetwork == SocialNetwork.GUEST ? GuestKey(info.authData, out newGuestToken) : info.socialNetwork + ":" + info.authType + ":" + info.authData;
			lock (mLock)
			{
				string id;
				isNew = !mPlayers.TryGetValue(key, out id);
				if (isNew)
				{
					id = (mNextPlayerId++).ToString();
					mPlayers[key] = id;
					mBaseProperties[id] = NewBase(id);
				}
				return id;
			}
		}

		/// <summary>
		/// "#" is answered "#"; a property line "s|i|f|b,instance,property,value" is kept and
		/// confirmed; the join "c,playerId" is answered "r", the player's own info object
		/// ("s,playerId,kind,PlayerInfo"), the properties kept so far and the lines every base
		/// sends on joining; a rename "name,..." and "reloc" are answered, and "research,<type>"
		/// started, as in StandInServer.Dialogs.cs; the chat language "lang,<language>" is kept (StandInServer.Chat.cs);
		/// other lines (device type, settings) get no answer.
		/// </summary>
		private string AnswerBase(string playerId, string msg)
		{
			StringBuilder answer = new StringBuilder();
			lock (mLock)
			{
				Dictionary<string, string> props = mBaseProperties[playerId];
				foreach (string line in Lines(msg))
				{
					string[] t = line.Split(',');
					if (t[0] == "#")
					{
						answer.Append("#\n");
					}
					else if (t.Length >= 4 && (t[0] == "s" || t[0] == "i" || t[0] == "f" || t[0] == "b"))
					{
						props[t[1] + "," + t[2]] = line;
						answer.Append(line).Append('\n');
					}
					else if (t[0] == "lang" && t.Length == 2)
					{
						SetChatLanguage(playerId, t[1]);
					}
					else if (t[0] == "name" && t.Length >= 2)
					{
						answer.Append(AnswerName(props, playerId, line.Substring(5))).Append('\n');
					}
					else if (t[0] == "reloc")
					{
						answer.Append(AnswerRelocate(playerId)).Append('\n');
					}
					else if (t[0] == "research" && t.Length == 2)
					{
						Research(playerId, props, t[1]);
					}
					else if (t[0] == "c")
					{
						answer.Append("r\n");
						answer.Append("s,").Append(playerId).Append(",kind,PlayerInfo\n");
						KeepJoinDefaults(props, playerId);
						foreach (string p in props.Values)
						{
							answer.Append(p).Append('\n');
						}
						foreach (string l in BaseLinesOnJoin)
						{
							answer.Append(l).Append('\n');
						}
					}
				}
			}
			return answer.ToString();
		}

		/// <summary>
		/// The commands of SectorGatewayConnection on a map's objects (StandInServer.Maps.cs): join
		/// ("n"/"f"/"f+") and leave ("x"), a move or warp places one, other commands are confirmed.
		/// </summary>
		private string AnswerSector(Session session, int mapId, string msg)
		{
			string[] parts = msg.Split(' ');
			lock (mLock)
			{
				switch (parts[0])
				{
					case "n":
					case "f":
					case "f+":
						return JoinMap(session, mapId);
					case "x":
						return LeaveMap(session, mapId);
					case "r":
						MapLines(mapId).Clear();
						return "r," + mapId;
					case "cping":
						return "cpong," + parts[1];
					case "lbrd":
						return AnswerLeaderboard(mapId, msg.Substring(5));
					case "p":
						return "rc," + parts[3];
					case "c":
						string id = parts[1];
						string[] cmd = parts[2].Split(',');
						if (cmd[0] == "m" || cmd[0] == "w")
						{
							return MoveBy(session, mapId, id, cmd[1], cmd[2]);
						}
						return cmd[0] + "," + id + (cmd.Length > 1 ? "," + string.Join(",", cmd, 1, cmd.Length - 1) : "");
					default:
						return "?," + msg;
				}
			}
		}

		/// <summary>A chat task is said in its channel (StandInServer.Chat.cs), unanswered; another
		/// task is confirmed with the number of tasks of its type so far.</summary>
		private string AnswerHydra(string playerId, string taskType, string msg)
		{
			if (taskType == CHAT_TASK)
			{
				RelayChat(playerId, msg);
				return null;
			}
			lock (mLock)
			{
				int count;
				mHydraTasks.TryGetValue(taskType, out count);
				mHydraTasks[taskType] = ++count;
				return taskType + "," + count + "," + msg;
			}
		}

		/// <summary>An endpoint call with data stores it for the player; one without reads it back.</summary>
		private GPFrameworkApiResponse AnswerFramework(string playerId, GPFrameworkApiMessage msg)
		{
			string key = playerId + ":" + msg.endpointId + ":" + string.Join(",", msg.@params);
			GPFrameworkApiResponse response = new GPFrameworkApiResponse();
			response.correlationId = msg.correlationId;
			lock (mLock)
			{
				FrameworkCalls.Add(msg.endpointId + " " + msg.data);
				if (msg.dataSpecified)
				{
					mFrameworkData[key] = msg.data;
				}
				string data;
				response.success = mFrameworkData.TryGetValue(key, out data);
				if (data != null)
				{
					response.data = data;
				}
			}
			return response;
		}

		private static string[] Lines(string msg)
		{
			return msg.Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		#endregion

		private byte[] Encode(object message)
		{
			MemoryStream stream = new MemoryStream();
			mModel.Serialize(stream, message);
			return stream.ToArray();
		}

		private object Decode(byte[] bytes, Type type)
		{
			return mModel.Deserialize(new MemoryStream(bytes ?? new byte[0]), null, type);
		}
	}
}
