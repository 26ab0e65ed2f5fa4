/*
 * Dialog controller for a debug console, holding an output list, an input field, console and close
 * events, and two constants, with no behaviour of its own.
 */
namespace Lib.Engine.Components
{
	using UnityEngine;
	using Lib.Engine.Entity.UI.UIManagement;
	using System;

	public class DebugConsoleComponent : DialogController 
	{
		private const int MAX_STORED_HISTORY = 10;
		private const string PLAYER_PREFS_PREFIX = "DebugMenuItem";

		public UITextList OutputList;
		public UIInput InputText;

		public event Action<string> OnConsoleEvent;
		public event Action OnCloseEvent;
	}

}
