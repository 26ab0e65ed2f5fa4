using System.Collections.Generic;
using Game;
using Game.Entity;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Engine.Entity.UI.UIManagement
{
	/// <summary>
	/// Holds the dialog queues of the UI layers, ordered by priority, and opens a dialog request in
	/// its queue: the user's dialogs in the lowest user-spawned layer, popups in the highest one,
	/// unclosable popups in the layer immune to view switches. A view switch (and a disconnection)
	/// closes the dialogs of every queue but the HUD layers and the immune ones.
	/// </summary>
	public class UIManager : Singleton<UIManager>
	{
		private static Logger log = Log.GetLoggerForClass(typeof(UIManager));

		private readonly List<DialogQueue> mQueues = new List<DialogQueue>();
		private bool mIsInitialised;

		public GameObject ToastRoot { get; set; }

		public bool IsInitialised { get { return mIsInitialised; } }

		private UIManager()
		{
			RootView.Inst.OnViewSwitch += HandleViewSwitch;
		}

		public void AddQueue(DialogQueue queue)
		{
			int index = mQueues.FindIndex(q => q.Priority > queue.Priority);
			mQueues.Insert(index < 0 ? mQueues.Count : index, queue);
		}

		/// <summary>
		/// Called once the layers are set up.
		/// </summary>
		public void OnGameReady()
		{
			mIsInitialised = true;
		}

		public void OnDisconnect()
		{
			CloseClosableDialogs();
		}

		/// <summary>
		/// Opens the dialog tagged tag from the prefab, in turn, among the user's dialogs;
		/// onSpawned gets the dialog object.
		/// </summary>
		public void QueueDialog(string tag, string prefabPath, Call<GameObject> onSpawned)
		{
			Queue(FindLast(DialogQueue.Settings.UserSpawnedDialogLayer), tag, prefabPath, onSpawned);
		}

		/// <summary>
		/// The same in the queue of the given priority (the user's dialogs where there is none);
		/// the queue opens its dialogs in turn, so the sub-priority only names the place asked for.
		/// </summary>
		public void QueueDialog(string tag, string prefabPath, Call<GameObject> onSpawned, int priority, int subPriority)
		{
			Queue(mQueues.Find(q => q.Priority == priority) ?? FindLast(DialogQueue.Settings.UserSpawnedDialogLayer), tag, prefabPath, onSpawned);
		}

		/// <summary>
		/// Opens a popup dialog, above the user's dialogs; an unclosable one stays through view
		/// switches.
		/// </summary>
		public void QueuePopup(string tag, string prefabPath, Call<GameObject> onSpawned, bool unclosable)
		{
			DialogQueue queue = unclosable ? FindFirst(DialogQueue.Settings.ImmuneToViewSwitchClosure) : FindFirst(DialogQueue.Settings.UserSpawnedDialogLayer);
			Queue(queue, tag, prefabPath, onSpawned);
		}

		/// <summary>
		/// The dialog open now with the tag, in any queue, or null.
		/// </summary>
		public GameObject FindOpenDialog(string tag)
		{
			foreach (DialogQueue queue in mQueues)
			{
				if (queue.OpenDialog != null && queue.OpenDialog.name == tag)
				{
					return queue.OpenDialog;
				}
			}
			return null;
		}

		/// <summary>
		/// Told by a dialog that closes or is destroyed, so that its queue goes on.
		/// </summary>
		public void OnDialogClosed(GameObject dialog)
		{
			foreach (DialogQueue queue in mQueues.ToArray())
			{
				if (queue.OnDialogClosed(dialog))
				{
					return;
				}
			}
		}

		private void Queue(DialogQueue queue, string tag, string prefabPath, Call<GameObject> onSpawned)
		{
			if (queue == null)
			{
				log.Error("No dialog layer for ", tag);
				return;
			}
			queue.Add(tag, prefabPath, onSpawned);
		}

		private DialogQueue FindFirst(DialogQueue.Settings settings)
		{
			return mQueues.Find(q => q.Has(settings));
		}

		private DialogQueue FindLast(DialogQueue.Settings settings)
		{
			return mQueues.FindLast(q => q.Has(settings));
		}

		private void HandleViewSwitch(RootView.ViewType viewType)
		{
			CloseClosableDialogs();
		}

		private void CloseClosableDialogs()
		{
			foreach (DialogQueue queue in mQueues)
			{
				if (!queue.Has(DialogQueue.Settings.HUDLayer) && !queue.Has(DialogQueue.Settings.ImmuneToViewSwitchClosure))
				{
					queue.CloseAll();
				}
			}
		}
	}
}
