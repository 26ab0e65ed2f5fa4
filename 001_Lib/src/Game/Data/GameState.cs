using System;
using System.Collections.Generic;
using System.Globalization;
using Lib.Core.Data;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.Data
{
	/// <summary>
	/// The game's loaded state.
	/// </summary>
	public class GameState
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(GameState));

		/// <summary>The English texts stand in for a language that lacks one.</summary>
		public const string FALLBACK_LANGUAGE = "en_US";

		/// <summary>
		/// A record that finishes its own parse from the raw loaded entry, with the A/B test
		/// modifiers keyed by raw value.
		/// </summary>
		public interface IParseCustom
		{
			void CustomParse(Dictionary<string, object> data, Dictionary<string, Func<object, object>> modifiers);
		}

		/// <summary>The record kinds by their ObjectType.</summary>
		private static readonly Dictionary<string, Type> sObjectTypes = new Dictionary<string, Type>();

		/// <summary>The loaded records with their raw entries, for the parse after the A/B data.</summary>
		private readonly List<KeyValuePair<ObjectContext, Dictionary<string, object>>> mRecords = new List<KeyValuePair<ObjectContext, Dictionary<string, object>>>();
		private readonly Dictionary<string, Func<object, object>> mModifiers = new Dictionary<string, Func<object, object>>();

		static GameState()
		{
			foreach (Type type in typeof(ObjectContext).Assembly.GetTypes())
			{
				if (typeof(ObjectContext).IsAssignableFrom(type) && !type.IsAbstract)
				{
					ObjectContext sample = (ObjectContext)Activator.CreateInstance(type);
					sObjectTypes[sample.ObjectType] = type;
				}
			}
		}

		public GameState()
		{
			CoinScalar = 1f;
		}

		/// <summary>What coin prices are multiplied by.</summary>
		public float CoinScalar { get; set; }

		/// <summary>Seconds of free time (the base server's "ft" line).</summary>
		public int FreeTimeSeconds { get; set; }

		public bool CostDiscountEnabled { get; private set; }

		public void SetCostDiscountEnabled(bool enabled)
		{
			CostDiscountEnabled = enabled;
		}

		/// <summary>
		/// Loads the object records: a JSON object of records by name, each naming its kind in
		/// "objectType". A record becomes the ObjectContext of that kind at objects.name, with each
		/// of its keys that the kind lists read as text, int, float or a link to a context (a link
		/// that isn't a redirect already names an object: "Hull" links to objects.Hull), and then
		/// finishes its own parse if it has one. Records of an unknown kind are skipped.
		/// </summary>
		public void LoadObjectList(string url, MultiStageCallback onLoaded)
		{
			using (onLoaded)
			{
				string json = LoadText(url);
				if (json != null)
				{
					ParseObjectList(json);
				}
			}
		}

		public void ParseObjectList(string json)
		{
			Dictionary<string, object> records = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
			if (records == null)
			{
				log.Error("Object list is not a JSON object");
				return;
			}
			Context objects = Context.Root.Get("objects");
			foreach (KeyValuePair<string, object> record in records)
			{
				Dictionary<string, object> data = record.Value as Dictionary<string, object>;
				object kind;
				Type type;
				if (data == null || !data.TryGetValue("objectType", out kind) || kind == null || !sObjectTypes.TryGetValue(kind.ToString(), out type))
				{
					log.Warn("Object record of unknown kind: ", record.Key);
					continue;
				}
				string name = record.Key;
				ObjectContext context = (ObjectContext)objects.Get(name, () => (Context)Activator.CreateInstance(type, name));
				foreach (string key in context.StringKeys) SetField(context, data, key, v => v.ToString());
				foreach (string key in context.IntKeys) SetField(context, data, key, v => Convert.ToInt32(v, CultureInfo.InvariantCulture));
				foreach (string key in context.FloatKeys) SetField(context, data, key, v => Convert.ToSingle(v, CultureInfo.InvariantCulture));
				foreach (string key in context.ContextKeys) SetField(context, data, key, v => Link(v.ToString()));
				IParseCustom custom = context as IParseCustom;
				if (custom != null)
				{
					custom.CustomParse(data, null);
				}
				mRecords.Add(new KeyValuePair<ObjectContext, Dictionary<string, object>>(context, data));
			}
		}

		private static void SetField(ObjectContext context, Dictionary<string, object> data, string key, Func<object, object> read)
		{
			object value;
			if (data.TryGetValue(key, out value) && value != null)
			{
				context[key] = read(value);
			}
		}

		private static string Link(string value)
		{
			return value.StartsWith(">") ? value : ">!/objects." + value;
		}

		/// <summary>
		/// Loads the texts: a JSON object of text keys, each a JSON object of texts by language.
		/// The text in the language goes to s.key (the English one where it has none); a key that
		/// starts with '/' is a data store path from the root (a message box's texts:
		/// "/dialog.messagebox.dc.title").
		/// </summary>
		public void LoadLocaleData(string url, MultiStageCallback onLoaded)
		{
			using (onLoaded)
			{
				string json = LoadText(url);
				if (json != null)
				{
					ParseLocaleData(json, Config.Inst.DEFAULT_LANGUAGE);
				}
			}
		}

		private static void ParseLocaleData(string json, string language)
		{
			Dictionary<string, object> texts = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
			if (texts == null)
			{
				log.Error("Locale data is not a JSON object");
				return;
			}
			Context strings = Context.Root.Get("s");
			foreach (KeyValuePair<string, object> text in texts)
			{
				Dictionary<string, object> byLanguage = text.Value as Dictionary<string, object>;
				object value;
				if (byLanguage != null && (byLanguage.TryGetValue(language, out value) || byLanguage.TryGetValue(FALLBACK_LANGUAGE, out value)))
				{
					strings[text.Key] = value.ToString();
				}
			}
		}

		/// <summary>
		/// Loads the A/B test overrides of the data-affecting splits: for split name:value, the file
		/// config/ab/name/value.txt (if there is one) is a JSON object of raw values and what they
		/// become. SetupPostABStaticData applies them.
		/// </summary>
		public void LoadABTestOverrides(Dictionary<string, string> splits, MultiStageCallback onLoaded)
		{
			using (onLoaded)
			{
				mModifiers.Clear();
				foreach (KeyValuePair<string, string> split in splits)
				{
					string url = "config/ab/" + split.Key + "/" + split.Value + ".txt";
					if (!DataManager.Inst.IsFileOnDisk(url))
					{
						continue;
					}
					Dictionary<string, object> overrides = MiniJSON.Json.Deserialize(LoadText(url)) as Dictionary<string, object>;
					if (overrides == null)
					{
						continue;
					}
					foreach (KeyValuePair<string, object> o in overrides)
					{
						object replacement = o.Value;
						mModifiers[o.Key] = old => replacement;
					}
				}
			}
		}

		/// <summary>Parses the custom records again with the A/B modifiers.</summary>
		public void SetupPostABStaticData()
		{
			if (mModifiers.Count == 0)
			{
				return;
			}
			foreach (KeyValuePair<ObjectContext, Dictionary<string, object>> record in mRecords)
			{
				IParseCustom custom = record.Key as IParseCustom;
				if (custom != null)
				{
					custom.CustomParse(record.Value, mModifiers);
				}
			}
		}

		/// <summary>The binary game state pack: the object list's JSON, then the texts' JSON.</summary>
		public void Serialize(ISerializer serializer)
		{
			ParseObjectList(serializer.SerializeString(null));
			ParseLocaleData(serializer.SerializeString(null), Config.Inst.DEFAULT_LANGUAGE);
		}

		private static string LoadText(string url)
		{
			string text = null;
			DataManager.Inst.Load(url, Call<object>.Make(o =>
			{
				TextAsset asset = o as TextAsset;
				text = asset == null ? null : asset.text;
			}));
			return text;
		}
	}
}
