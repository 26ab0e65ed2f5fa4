using System;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.Common
{
	/// <summary>
	/// The stat rows of an item: for the item's path, one label a row of its stats table
	/// ("dialog.stats.&lt;commonStats&gt;.rowN"), the row's text filled from the item's data.
	/// OnStatsListInitted tells when the rows are made.
	/// </summary>
	public class StatsList : MonoBehaviour
	{
		public event Action OnStatsListInitted;

		public void InitStatsList(string contextPath)
		{
			ClearItems();
			Context item = Context.Root.Get(contextPath);
			string stats;
			if (item.TryGetValue("commonStats", out stats))
			{
				Context table = Context.Root.Get("dialog.stats." + stats);
				foreach (string row in table.Keys)
				{
					string text;
					table.TryGetValue(row, out text);
					GameObject line = new GameObject(row);
					line.transform.SetParent(transform);
					line.AddComponent<UILabel>().text = item.Process(text);
				}
			}
			if (OnStatsListInitted != null)
			{
				OnStatsListInitted();
			}
		}

		public void ClearItems()
		{
			for (int i = transform.childCount - 1; i >= 0; i--)
			{
				GameObject row = transform.GetChild(i).gameObject;
				row.transform.SetParent(null);
				Destroy(row);
			}
		}
	}
}
