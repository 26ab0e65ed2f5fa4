/*
 * Singleton holding device tracking identifiers as a string-keyed dictionary parsed from the JSON
 * the advertising-identifier plugin returns. The constructor fetches that JSON and assigns it
 * through TRACKING_IDS, which parses it and marks the ids ready. IDFA, IDFV and GAID each read one
 * string entry. ContinueOnTrackingIDsReady runs a callback at once when ready, or stores it for
 * the TrackingIdsReady setter to run.
 */
using UnityEngine;

using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Lib.Core.Utils;
using Lib.Core.Process;
using Lib.Core.Logging;

namespace Game.Utils
{
    public class DeviceInformation : Singleton<DeviceInformation>
    {
        private const string UNSUPPORTED_STRING = "unsupported";

        private static Logger log = Log.GetLoggerForClass(typeof(DeviceInformation));

		private string mTrackingInfo = string.Empty;
		private Dictionary<string, object> mDeviceInformation;
		private bool mTrackingIdsReady = false;

		private Call mOnTrackingIdsReadyCallback = null;

		public string IDFA { get { return GetDeviceValue("idfa"); } }
		public string IDFV { get { return GetDeviceValue("idfv"); } }

		public string GAID 
		{ 
			get { return GetDeviceValue("gaid"); }
			set 
			{
				if(mDeviceInformation == null)
					mDeviceInformation = new Dictionary<string, object>();
				// Dictionary.Add throws if a "gaid" entry already exists, such as one parsed from
				// the plugin JSON.
				mDeviceInformation.Add("gaid", value);
			}
		}

		public string TRACKING_IDS 
		{ 
			get
			{
				if(mDeviceInformation != null)
					return MiniJSON.Json.Serialize(mDeviceInformation);

				log.Warn("TRACKING_IDS get - mDeviceInformation is null");
				return string.Empty;
			}
			set
			{
				log.Trace("TRACKING_IDS: ", value);
				// If the text does not parse to a JSON object, the cast gives null, so every id
				// getter then returns null and the TRACKING_IDS getter returns an empty string.
				Dictionary<string, object> di = MiniJSON.Json.Deserialize(value) as Dictionary<string, object>;
				mDeviceInformation = di;
				TrackingIdsReady = true;
			}
		}

        // The native plug-in's call, answered by its stand-in.
        private static string GetAdvertisingIdentifiers() { return AdvertisingIdentifiersPlugin.GetAdvertisingIdentifiers(); }

        public DeviceInformation()
        {
            log.Trace("DeviceInformation()");
            string trackingIds = GetAdvertisingIdentifiers();
            TRACKING_IDS = trackingIds;
			TrackingIdsReady = true;
        }

		private string GetDeviceValue(string key)
		{
			if(mDeviceInformation == null)
				return null;

			object value;
			mDeviceInformation.TryGetValue(key, out value);
			// Missing keys and non-string values both come back as null.
			return value as string;
		}

        public static string MACAddressWlan0()
        {
            string rv = UNSUPPORTED_STRING;
            return rv;
        }

        public static string MACAddressEth0()
        {
            string rv = UNSUPPORTED_STRING;
            return rv;
        }

        public static string Android_ID()
        {
            string rv = UNSUPPORTED_STRING;
            return rv;
        }

		public bool TrackingIdsReady 
		{
			get
			{
				return mTrackingIdsReady;
			}
			set
			{
				log.Trace("TrackingIdsReady: ", value);
				// Any assignment, even false, stores true and runs the one waiting callback once
				// before dropping it.
				this.mTrackingIdsReady = true;
				if(mTrackingIdsReady && mOnTrackingIdsReadyCallback != null)
				{
					mOnTrackingIdsReadyCallback.Process();
					mOnTrackingIdsReadyCallback = null;
				}
			}
		}

		public void ContinueOnTrackingIDsReady(Call callback)
		{
			log.Trace("ContinueOnTrackingIDsReady. Current State: ", mTrackingIdsReady);

			if(this.mTrackingIdsReady || Singleton<Config>.Inst.BUILD_ENV == "sandbox")
			{
				if(callback != null)
					callback.Process();
			}
			else
			{
				// Only one callback is held; a second call before the ids are ready replaces the
				// first.
				mOnTrackingIdsReadyCallback = callback;
			}
		}

    }
}
