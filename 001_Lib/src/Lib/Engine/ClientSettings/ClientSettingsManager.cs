using System;
using System.Collections.Generic;
using System.Globalization;
using Game;
using Game.Comms.Base;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Engine.ClientSettings
{
	/// <summary>
	/// The player's saved client settings (numbers by key): the defaults file first, then the
	/// values the base server keeps for the player ("cls" and "clsj" lines). A setting changed on
	/// the client is sent to the base server as "cls,key,value", and listeners are told.
	/// </summary>
	public class ClientSettingsManager : Singleton<ClientSettingsManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(ClientSettingsManager));

		private readonly Dictionary<string, float> mSettings = new Dictionary<string, float>();
		private BaseGatewayConnection mBaseComms;

		public event Action<string, float> OnSettingChanged;

		/// <summary>Loads the defaults (a JSON object of numbers) and then completes onLoaded.</summary>
		public void Init(BaseGatewayConnection baseComms, string defaultsUrl, MultiStageCallback onLoaded)
		{
			mBaseComms = baseComms;
			using (onLoaded)
			{
				DataManager.Inst.Load(defaultsUrl, Call<object>.Make(o =>
				{
					TextAsset asset = o as TextAsset;
					if (asset != null)
					{
						LoadServerSettingsFromJSON(asset.text);
					}
				}));
			}
		}

		public void LoadServerSetting(string key, string value)
		{
			float number;
			if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				Set(key, number);
			}
			else
			{
				log.Warn("Client setting ", key, " is not a number: ", value);
			}
		}

		public void LoadServerSettingsFromJSON(string json)
		{
			Dictionary<string, object> values = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
			if (values == null)
			{
				log.Warn("Client settings are not a JSON object: ", json);
				return;
			}
			foreach (KeyValuePair<string, object> kv in values)
			{
				LoadServerSetting(kv.Key, Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
		}

		public void SetSetting(string key, float value)
		{
			Set(key, value);
			if (mBaseComms != null && mBaseComms.Connected)
			{
				mBaseComms.SendClientSetting(key, value.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>False for a key that is not set, or none (a dialog without its settings paths).</summary>
		public bool TryGetSetting(string key, out float value)
		{
			value = 0f;
			return key != null && mSettings.TryGetValue(key, out value);
		}

		private void Set(string key, float value)
		{
			mSettings[key] = value;
			if (OnSettingChanged != null)
			{
				OnSettingChanged(key, value);
			}
		}

		public void OnGameDisconnected()
		{
			mBaseComms = null;
		}
	}
}
