/*
 * When the bound context changes, UpdateValue resolves SourceText and splits it into groups around
 * NGUI-style [tag]text[tag] runs. It then starts a coroutine that reveals the text into the
 * UILabel one character at a time. The coroutine keeps each group's closing tag after the revealed
 * characters, so the markup stays balanced in every frame. A "uitext" sound is started while
 * characters appear and faded out when typing stops. ForceComplete jumps straight to the full
 * text. OnEnable restarts typing from the beginning if it was still in progress. OnTypingStarted
 * and OnTypingCompleted bracket each run.
 */
namespace Lib.Engine.Components
{
	using UnityEngine;
	using System.Collections;
	using System.Text.RegularExpressions;
	using Lib.Core.Utils;
	using Lib.Engine.Audio;
	using System;
	using System.Collections.Generic;

	[RequireComponent(typeof(UILabel))]
	[AddComponentMenu("Context/Context Typewriter")]
	public class ContextTypewriterEffect : ContextBindComponent
	{
		/// <summary>
		/// One segment of the message: Before and After hold the opening and closing markup (empty
		/// for plain text), and Msg holds the characters that are typed out.
		/// </summary>
		private struct FormattedMessageGroup
		{
			public string Before { get; set; }
			public string Msg { get; set; }
			public string After { get; set; }
		}

		/// <summary>
		/// The coroutine is started and stopped by this name, which is what lets
		/// StopCoroutine(string) halt it.
		/// </summary>
		const string TYPE_COROUTINE = "TypingMessageCoroutine";

		private UILabel mLabel;
		/// <summary>
		/// Length of the whole converted message with its markup. It sizes the typing coroutine's
		/// builder exactly.
		/// </summary>
		private int mFullMsgLength;
		/// <summary>
		/// Matches a bracketed tag of letters and digits, the text up to the next '[', then any
		/// bracketed tag. For example, '[ff0000]Hi[-]' gives the groups '[ff0000]', 'Hi' and '[-]'.
		/// </summary>
		private Regex mNGUIFormatting = new Regex(@"(\[[0-9a-zA-Z]*\])([^\[]*)(\[[^\]]*\])");
		private List<FormattedMessageGroup> mMessageFormatGroups = new List<FormattedMessageGroup>();
		private bool mIsTyping;

		private SoundInitParams mSoundInitParams_Text;
		private SoundObject mTypingSoundObject;

		[SerializeField]
		private string SourceText = string.Empty;

		[SerializeField]
		private float TimeBetweenCharacters = 0.5f;

		public event Action OnTypingStarted;
		public event Action OnTypingCompleted;

		public bool IsTyping { get { return mIsTyping; } }
		private UILabel Label
		{
			get
			{
				if(mLabel == null)
				{ 
					mLabel = GetComponent<UILabel>();
				}
				return mLabel;
			}
		}

		public override string GetBindString()
		{
			return this.SourceText;
		}

		private void OnTextSoundPlayed(SoundObject so)
		{
			mTypingSoundObject = so;
		}

		private void OnTypeSoundDisposed(SoundObject so)
		{
			if (mTypingSoundObject == so)
			{ 
				mTypingSoundObject = null;
			}
		}

		private void StartTextTypingSound()
		{
			if (mSoundInitParams_Text == null)
			{
				// The sound parameters are fetched, and the play and dispose callbacks registered,
				// only on the first call.
				mSoundInitParams_Text = Singleton<AudioEngine>.Inst.GetSoundFromBankName("uitext");
				mSoundInitParams_Text.OnPlay.Add(OnTextSoundPlayed);
				mSoundInitParams_Text.OnDispose.Add(OnTypeSoundDisposed);
			}
			// mTypingSoundObject is set by the OnPlay callback and cleared on dispose, so a new
			// sound is requested only while none is tracked.
			if (mTypingSoundObject == null)
			{
				Singleton<AudioEngine>.Inst.Play(mSoundInitParams_Text);
			}
		}

		private void StopTextTypingSound()
		{
			if (mTypingSoundObject != null)
			{
				mTypingSoundObject.FadeOut();
				mTypingSoundObject = null;
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			StopAllCoroutines();
			mIsTyping = false;
			StopTextTypingSound();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			// The coroutine is stopped and started again, so a re-enabled label starts typing from
			// the first character rather than resuming.
			if (mIsTyping)
			{
				StopCoroutine(TYPE_COROUTINE);
				StartCoroutine(TYPE_COROUTINE);
			}
		}

		public void ForceComplete()
		{
			if (mIsTyping == false)
			{
				return;
			}
			StopCoroutine(TYPE_COROUTINE);
			mIsTyping = false;
			StopTextTypingSound();
			// Joining the groups in order rebuilds the full converted message, markup included.
			var sb = StringUtil.EmptyStringBuilder;
			for (int i = 0, iMax = mMessageFormatGroups.Count; i < iMax; ++i)
			{
				var grp = mMessageFormatGroups[i];
				sb.Append(grp.Before);
				sb.Append(grp.Msg);
				sb.Append(grp.After);
			}
			Label.text = sb.ToString();
			if (OnTypingCompleted != null)
				OnTypingCompleted();
		}

		protected override void UpdateValue(Lib.Engine.GameData.Context context)
		{
			// Typing in progress is stopped before the groups are rebuilt, because the coroutine
			// reads mMessageFormatGroups as it runs.
			StopCoroutine(TYPE_COROUTINE);
			mIsTyping = false;
			StopTextTypingSound();
			Label.text = string.Empty;
			
			var convertedMsg = UILabel.ConvertHTMLEncoding(context.Process(SourceText));
			mFullMsgLength = convertedMsg.Length;
			var matches = mNGUIFormatting.Matches(convertedMsg);
			mMessageFormatGroups.Clear();
			int msgIdx = 0;
			// Plain text before a match becomes its own untagged group. For 'Hi [b]Bob[/b]!' the
			// groups are 'Hi ', then '[b]' 'Bob' '[/b]', then '!' from the trailing check below.
			foreach (Match match in matches)
			{
				if (match.Index > msgIdx)
				{
					mMessageFormatGroups.Add(new FormattedMessageGroup
					{
						Before = string.Empty,
						Msg = convertedMsg.Substring(msgIdx, match.Index - msgIdx),
						After = string.Empty,
					});
				}
				mMessageFormatGroups.Add(new FormattedMessageGroup
				{
					Before = match.Groups[1].Value,
					Msg = match.Groups[2].Value,
					After = match.Groups[3].Value,
				});
				msgIdx = match.Index + match.Length;
			}
			if (msgIdx < convertedMsg.Length)
			{
				mMessageFormatGroups.Add(new FormattedMessageGroup
				{
					Before = string.Empty,
					Msg = convertedMsg.Substring(msgIdx),
					After = string.Empty,
				});
			}
			StartCoroutine(TYPE_COROUTINE);
		}

		private IEnumerator TypingMessageCoroutine()
		{
			// One WaitForSeconds is reused for every pause, so TimeBetweenCharacters is read only
			// when the coroutine starts.
			var waitCommand = new WaitForSeconds(TimeBetweenCharacters);
			if (OnTypingStarted != null)
				OnTypingStarted();

			mIsTyping = true;
			Label.text = string.Empty;
			
			yield return waitCommand;
			
			int builderCapacity = Math.Max(mFullMsgLength, 1);
			// Capacity and maximum capacity both equal the final text length. Math.Max keeps an
			// empty message from passing a maximum capacity below 1, which StringBuilder rejects.
			var builder = new System.Text.StringBuilder(builderCapacity, builderCapacity);

			int grpCount = mMessageFormatGroups.Count;
			for (int grpIdx = 0; grpIdx < grpCount; ++grpIdx)
			{
				var grp = mMessageFormatGroups[grpIdx];

				// Opening and closing tags are written before any character, so every shown state
				// has balanced markup.
				builder.Append(grp.Before);
				builder.Append(grp.After);

				int afterLen = grp.After.Length;
				int msgLen = grp.Msg.Length;
				for (int chIdx = 0; chIdx < msgLen; ++chIdx)
				{
					// Strips the closing tag, appends the next character and puts the tag back.
					// With '[ff0000]' 'Hi' '[-]' the label shows '[ff0000]H[-]' and then
					// '[ff0000]Hi[-]'.
					builder.Length -= afterLen;
					builder.Append(grp.Msg[chIdx]);
					builder.Append(grp.After);
					// Spaces are added without updating the label or waiting, so they appear
					// together with the next visible character.
					if(grp.Msg[chIdx] != ' ')
					{
						// The label is empty only before the first visible character, so the sound
						// starts from the second one on.
						if (Label.text != string.Empty)
						{
							StartTextTypingSound();
						}
						Label.text = builder.ToString();
						yield return waitCommand;
					}
				}
			}

			mIsTyping = false;
			StopTextTypingSound();
			if (OnTypingCompleted != null)
				OnTypingCompleted();
		}
	}

}
