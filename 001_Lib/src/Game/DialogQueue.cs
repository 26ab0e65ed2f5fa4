using System;
using System.Collections.Generic;
using Lib.Core.Logging;
using Lib.Core.Process;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// One layer of dialogs: requests wait their turn and open one at a time, each as a copy of its
	/// prefab under the layer's object (a blank placeholder where the prefab is art), named by its
	/// tag; when the open one closes, the next request opens.
	/// </summary>
	public class DialogQueue
	{
		private static Logger log = Log.GetLoggerForClass(typeof(DialogQueue));

		[Flags]
		public enum Settings
		{
			None = 0,
			IsDebugLayer = 1,
			CanBeDisabled = 2,
			IsFullscreen = 4,
			DialogsHideLowerPriorityDialogs = 8,
			ImmuneToViewSwitchClosure = 16,
			UserSpawnedDialogLayer = 32,
			HUDLayer = 64,
			IgnoreSubPriorities = 128,
			IsModalDialogTutorialLayer = 256,
		}

		private class Request
		{
			public string Tag;
			public string PrefabPath;
			public Call<GameObject> OnSpawned;
		}

		private readonly int mPriority;
		private readonly GameObject mLayer;
		private readonly Settings mSettings;
		private readonly Queue<Request> mPending = new Queue<Request>();
		private GameObject mOpenDialog;

		public DialogQueue(int priority, GameObject layer, Settings settings)
		{
			mPriority = priority;
			mLayer = layer;
			mSettings = settings;
		}

		/// <summary>
		/// The lower the number, the higher the queue stands.
		/// </summary>
		public int Priority { get { return mPriority; } }

		public bool Has(Settings settings)
		{
			return (mSettings & settings) == settings;
		}

		/// <summary>
		/// The dialog open now, or null.
		/// </summary>
		public GameObject OpenDialog { get { return mOpenDialog; } }

		public void Add(string tag, string prefabPath, Call<GameObject> onSpawned)
		{
			mPending.Enqueue(new Request { Tag = tag, PrefabPath = prefabPath, OnSpawned = onSpawned });
			if (mOpenDialog == null)
			{
				OpenNext();
			}
		}

		/// <summary>
		/// Told by the dialog when it closes or is destroyed; the next request opens.
		/// </summary>
		public bool OnDialogClosed(GameObject dialog)
		{
			if (ReferenceEquals(dialog, null) || !ReferenceEquals(mOpenDialog, dialog))
			{
				return false;
			}
			mOpenDialog = null;
			OpenNext();
			return true;
		}

		/// <summary>
		/// Drops the waiting requests and closes the open dialog.
		/// </summary>
		public void CloseAll()
		{
			mPending.Clear();
			GameObject open = mOpenDialog;
			mOpenDialog = null;
			if (open != null)
			{
				UnityEngine.Object.Destroy(open);
			}
		}

		private void OpenNext()
		{
			if (mPending.Count == 0)
			{
				return;
			}
			Request request = mPending.Dequeue();
			GameObject prefab = (GameObject)Resources.Load(request.PrefabPath, typeof(GameObject));
			GameObject dialog = mLayer != null ? NGUITools.AddChild(mLayer, prefab) : (GameObject)UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			dialog.name = request.Tag;
			mOpenDialog = dialog;
			log.Info("Opened dialog ", request.Tag, " in queue ", mPriority);
			if (request.OnSpawned != null)
			{
				// In the game the set-up runs once the prefab has loaded, from the frame loop, which
				// logs an error and goes on; so does the queue.
				try
				{
					request.OnSpawned.Process(dialog);
				}
				catch (Exception e)
				{
					log.Error("Setting up dialog ", request.Tag, " failed: ", e.Message);
				}
			}
		}
	}
}
