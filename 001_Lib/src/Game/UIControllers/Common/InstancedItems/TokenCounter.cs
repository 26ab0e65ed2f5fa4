using System.Collections.Generic;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.Common.InstancedItems
{
	/// <summary>
	/// Counts the player's tokens over the data store paths given (each path once) and shows the
	/// total on its label; hidden while there are none.
	/// </summary>
	public class TokenCounter : MonoBehaviour
	{
		[SerializeField]
		private UILabel mCount = null;

		private readonly List<string> mPaths = new List<string>();

		public int Count
		{
			get
			{
				int total = 0;
				foreach (string path in mPaths)
				{
					total += Context.Root.GetValueOrElse(path, 0);
				}
				return total;
			}
		}

		public void AddContextPath(string path)
		{
			if (!mPaths.Contains(path))
			{
				mPaths.Add(path);
			}
			if (mCount != null)
			{
				mCount.text = Count.ToString();
			}
			gameObject.SetActive(Count > 0);
		}
	}
}
