/*
 * Sends sector requests to the game gateway as short text lines and hands incoming meta messages
 * to a sector messenger. Every send method builds one line and passes it through Out, which sends
 * it, or logs and drops it when the connection is disposed or disabled. Per-object orders go
 * through Command, which prefixes them with "c <objectId> ". The OnResponse handler is subscribed
 * to the provider's OnMetaMessage event in the constructor and removed in Dispose. Dispose also
 * clears the provider and the messenger.
 */
using System;
using System.Text;
using Lib.Core.Logging;
using Lib.Engine.GameData;
using Game.Controllers;
using com.belvora.net.proto;
using Game.Comms;
using Game.Leaderboard;

namespace Game.Comms.Sector
{   
    public sealed class SectorGatewayConnection : GameGatewayConnection, IDisposable, ILeaderboardComms
    {
        private static readonly Logger log = Log.GetLoggerForClass(typeof(SectorGatewayConnection));
        /// <summary>
        /// Target for Dispatch; Dispose sets it to null.
        /// </summary>
        ISectorMessenger mMsg;
        /// <summary>
        /// Gates outgoing traffic only. It starts true, Enable changes it, and Dispose forces it to
        /// false. Dispatch never checks it.
        /// </summary>
        bool mEnabled = true;
		
        public SectorGatewayConnection(GameServiceProvider gatewayComms, ISectorMessenger msg):base(gatewayComms)
        {
            mMsg = msg;
            // Paired with the removal in Dispose, so the two must change together.
            mGatewayProvider.OnMetaMessage += OnResponse;
        }

        public override void Dispose()
        {
            // A second Dispose, for example through Disconnect, finds the provider already null
            // and skips the unsubscribe.
            if (mGatewayProvider != null)
            {
                mGatewayProvider.OnMetaMessage -= OnResponse;
            }
            mGatewayProvider = null;
            mMsg = null;
            mEnabled = false;

            base.Dispose();
        }

        protected override void Dispatch(string msg, int mapId = -1)
        {
            // Passes the raw text, its tokens from GetAsTokens(msg, false) and the map id to the
            // messenger. The map id is -1 when the caller gives none.
            mMsg.DispatchMeta(msg, GetAsTokens(msg, false), mapId);
        }

        public void Enable(bool enabled)
        {
            mEnabled = enabled;
        }
        private void Out(int mapId, string str)
        {
            // The provider is null only after Dispose, so a send at that point is logged as a
            // warning and dropped.
            if (mGatewayProvider == null)
            {
                log.Warn("Comms have been disposed");
                return;
            }
            if (mEnabled)
            {
                log.Info("SendSectorMessage[", mapId, "] ", str);

                mGatewayProvider.SendSectorMessage(mapId, str);
            }
            else
            {
                // Disabled sends are discarded, not queued, so calling Enable(true) later does not
                // resend them.
                log.Info("IgnoredSendSectorMessage[", mapId, "] ", str);
            }
        }

        private void Command(int mapId, String objectId, String cmd)
        {
            // Produces "c <objectId> <cmd>". For example, objectId "A1" and cmd "rc" give "c A1
            // rc".
            Out(mapId, new StringBuilder().Append("c ").Append(objectId).Append(' ').Append(cmd).ToString());
        }


        public void Disconnect()
        {
            // After this call every send method only logs a warning, because Out sees a null
            // provider.
            Dispose();
        }
        public void ConnectToMeta(int mapId)
        {
            Out(mapId, "n " + mapId);
        }
        public void ConnectToMetaFleet(int mapId)
        {
            Out(mapId, "f " + mapId);
        }
        public void ConnectToMetaFleetExtended(int mapId)
        {
            Out(mapId, "f+ " + mapId);
        }
        public void DisconnectMeta(int mapId)
        {
            // The map id only chooses where the line is sent; the text itself is just "x".
            Out(mapId, "x");
        }
        public void Reset(int mapId, string resetOptions)
        {
            Out(mapId, "r " + mapId + ' ' + resetOptions);
        }
        public void CreateFleets(int mapId, String fleetPath)
        {
            Out(mapId, "fx " + fleetPath);
        }
        public void SendCommand(int mapId, String objectId, String command)
        {
            Command(mapId, objectId, command);
        }
        public void MoveMeta(int mapId, String objectId, int x, int y, String targetMapId)
        {
            // Example: x=3, y=4 and targetMapId "7" give "c <objectId> m,3,4,7".
            Command(mapId, objectId, "m," + x + ',' + y + ',' + targetMapId);
        }
        public void Warp(int mapId, String objectId, int x, int y)
        {
            Command(mapId, objectId, "w," + x + "," + y);
        }
        public void WarpOut(int mapId, String objectId)
        {
            Command(mapId, objectId, "ps");
        }
        public void Attack(int mapId, String objectId, String targetId, String targetType)
        {
            // targetType must not be null. An empty targetType drops the last field, so target
            // "T9" gives "a,T9", and with type "s" it gives "a,T9,s".
            Command(mapId, objectId, "a," + targetId + (targetType.Length > 0 ? "," + targetType : string.Empty));
        }
        public void LeaveBlackMarket(int mapId, String objectId)
        {
            Command(mapId, objectId, "lbm");
        }
        public void Mine(int mapId, String objectId, String targetId)
        {
            Command(mapId, objectId, "mn," + targetId);
        }
        public void Release(int mapId, String objectId, String playerId)
        {
            Command(mapId, objectId, "rl," + playerId);
        }
        public void Recall(int mapId, String objectId)
        {
            Command(mapId, objectId, "rc");
        }
        public void RecallP(int mapId, String objectId)
        {
            // Unlike Recall, this method builds the whole line itself. It wraps the same "c
            // <objectId> rc" order after "p <mapId>", so map 5 and "A1" give "p 5 c A1 rc".
            Out(mapId, "p " + mapId + " c " + objectId + " rc");
        }

        public void Guard(int mapId, String objectId, String targetId)
        {
            Command(mapId, objectId, "g," + targetId);
        }
        public void Escort(int mapId, String objectId, String targetId)
        {
            Command(mapId, objectId, "e," + targetId);
        }
        public void DisbandEscort(int mapId, String objectId)
        {
            Command(mapId, objectId, "de");
        }
        public void DebugCommand(int mapId, String debugMsg)
        {
            Out(mapId, debugMsg);
        }
        public void RequestLeaderBoard(int mapId, String query)
        {
            Out(mapId, "lbrd " + query);
        }
        public void Ping(int mapId, String timeStamp)
        {
            Out(mapId, "cping " + timeStamp);
        }
    }
}
