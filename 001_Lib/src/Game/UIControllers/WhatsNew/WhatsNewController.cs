using System.Collections.Generic;
using Game.Comms.Framework;
using Game.Descriptor;
using Game.Descriptor.Framework;
using Game.Entity;
using Game.UIControllers.Common.MultiStateButton;
using Lib.Core;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using Lib.Engine.Utils;
using UnityEngine;

namespace Game.UIControllers.WhatsNew
{
	/// <summary>
	/// What's New controller. This controller retrieves the "new user messages" from Framework and passes it onto the UI for display.
	/// </summary>
	public sealed class WhatsNewController : DialogController
	{
		#region Constants

		/// <summary>
		/// The context string of the data we are retrieving
		/// </summary>
		private const string CONTEXT_STR = "dialog.whatsnew";

		#endregion

		#region Members

		[SerializeField]
		private MultiStateButton mBtnNext;
		[SerializeField]
		private MultiStateButton mBtnPrev;
		[SerializeField]
		private UITexture mImage;
		[SerializeField]
		private GameObject m_LoadingGraphic;
		[SerializeField]
		private UIInput m_WebsiteSelectableLabel;
		[SerializeField]
		private GameObject m_PlayButton;
		[SerializeField]
		private UIScrollBar mScrollbar;

		/// <summary>
		/// Stores the context bound to CONTEXT_STR
		/// </summary>
		private Context mCurrentCon;
		/// <summary>
		/// The currently displayed What's New descriptor
		/// </summary>
		private FrameworkReleaseNotesDescr mDescr;
		/// <summary>
		/// Id of the descriptor we were initialized with
		/// </summary>
		private int mCurrentNoteId = -1;

		/// <summary>
		/// Stores any descriptors we have already downloaded (as long as the dialog is open)
		/// </summary>
		private Dictionary<int, FrameworkReleaseNotesDescr> mDescriptors = new Dictionary<int, FrameworkReleaseNotesDescr>();
		/// <summary>
		/// Object that manages downloading the images needed
		/// </summary>
		private WhatsNewImageLoader mImageLoader = new WhatsNewImageLoader();

		private static Logger log = Log.GetLoggerForClass(typeof(WhatsNewController));

		#endregion

		#region Methods

		/// <summary>
		/// Called after the controller is properly instantiated
		/// </summary>
		/// <param name="descr">The descriptor (descriptors contain all the data needed by the UI)</param>
		public void Init(FrameworkReleaseNotesDescr descr)
		{
			// The context is shared by key, so OnDestroy clears it to keep stale note text out of
			// the next dialog.
			mCurrentCon = Context.Root.Get(CONTEXT_STR);

			// The initial note is cached and remembered as the first page so paging can return to
			// it.
			mDescriptors[descr.releaseNotes.noteId] = descr;
			mCurrentNoteId = descr.releaseNotes.noteId;
			mDescr = descr;

			SetData();
		}

		protected override void OnDestroy()
		{
			// Disposing the loader first makes late download callbacks return early instead of
			// touching this dialog.
			Disposable.SafeDispose(ref mImageLoader);

			// Context.Root can already be gone during teardown, so it is checked before clearing.
			if(Context.Root != null)
				Context.Root.ClearData(CONTEXT_STR);
			base.OnDestroy();
		}

		/// <summary>
		/// Callback for the Next button
		/// </summary>
		public void OnNextClick()
		{
			if(mDescr == null)
				return;

			// Ids of zero or below mean there is no page in that direction.
			if(mDescr.paging.nextId > 0)
				RequestNotes(mDescr.paging.nextId);
		}

		/// <summary>
		/// Callback for the Prev button
		/// </summary>
		public void OnPrevClick()
		{
			if(mDescr == null)
				return;

			if(mDescr.paging.previousId > 0)
				RequestNotes(mDescr.paging.previousId);
		}

		/// <summary>
		/// Callback for image click
		/// </summary>
		public void OnImageClick()
		{
			string url = null;
			// A null or blank youtubeCode is skipped; the localised code wins over the default
			// one when both exist.
			if(!string.IsNullOrWhiteSpace(mDescr.releaseNotes.youtubeCode))
				url = mDescr.releaseNotes.youtubeCode.Trim();

			FrameworkLocalisationObject localisedNotes = mDescr.GetLocalisedReleaseNotes(Singleton<Config>.Inst.DEFAULT_LANGUAGE);
			if(localisedNotes != null && !string.IsNullOrWhiteSpace(localisedNotes.youtubeCode))
				url = localisedNotes.youtubeCode.Trim();

			if(!string.IsNullOrEmpty(url))
			{
				log.Info("Spawning Youtube video with url: ", url);
				Singleton<Services>.Inst.WebService.SpawnExternalUrl(url);
			}
		}

		/// <summary>
		/// Callback for the play button on the youtube video
		/// </summary>
		public void OnPlayClick()
		{
			Close();
		}

		/// <summary>
		/// Sets all of the data in the current controller
		/// </summary>
		public void SetData()
		{
		    FrameworkLocalisationObject localisedNotes = mDescr.GetLocalisedReleaseNotes(Singleton<Config>.Inst.DEFAULT_LANGUAGE);
		    string imageLink = null;

			string title = null;
			string body = null;

			if(localisedNotes != null)
			{
				title = localisedNotes.popupTitle;
				body = localisedNotes.body;
			    imageLink = localisedNotes.imageLink;
			}

			if(string.IsNullOrEmpty(title))
				title = mDescr.releaseNotes.popupTitle;

			if(string.IsNullOrEmpty(body))
				body = mDescr.releaseNotes.body;

            if (string.IsNullOrEmpty(imageLink))
                imageLink = mDescr.releaseNotes.imageLink;

			// Text is pushed through the context so the bound UI labels update from these keys.
			mCurrentCon["name"] = title;
			mCurrentCon["body"] = body;
			mCurrentCon["date"] = mDescr.releaseNotes.popupDate;
			mCurrentCon["noteId"] = mDescr.releaseNotes.noteId;

			// Next and Prev button handling will be a converstion done in the UI, BUT if next is 0,
			// we need to set it to the current note id ONLY IF it is not already the current note id.
			if(mDescr.paging.nextId == 0 && mDescr.releaseNotes.noteId != mCurrentNoteId)
				mDescr.paging.nextId = mCurrentNoteId;

			// A zero id disables the button, matching the checks in OnNextClick and OnPrevClick.
			mBtnNext.ButtonEnabled = !(mDescr.paging.nextId == 0);
			mBtnPrev.ButtonEnabled = !(mDescr.paging.previousId == 0);

			// Every new page starts scrolled to the top.
			mScrollbar.value = 0f;

            // Get the default url
            if (imageLink != null)
                imageLink = imageLink.Trim();

		    // The check and the strip both apply to the chosen link; it is written back only
		    // when it is the default link.
		    if (imageLink != null && imageLink.StartsWith("http://"))
		    {
		        log.Warn("Invalid url string: ", imageLink, " should NOT contain 'http://'.  Forcing removal of invalid string.");
		        imageLink = imageLink.Replace("http://", string.Empty);
                if (localisedNotes == null || string.IsNullOrEmpty(localisedNotes.imageLink))
                    mDescr.releaseNotes.imageLink = imageLink;
		    }

		    // Override the default with language dependent urls if they exist
            if (localisedNotes != null)
            {
                // A null localised imageLink is skipped.
                string temp = localisedNotes.imageLink == null ? null : localisedNotes.imageLink.Trim();
                if (!string.IsNullOrEmpty(temp))
                    imageLink = temp.StartsWith("http://") ? temp.Replace("http://", string.Empty) : temp;
            }

		    // Verify that the url is valid and not empty        
            if (string.IsNullOrEmpty(imageLink))
			{
				log.Remote("Empty What's New url.", 
					"An empty What's New image string was sent by Framework. "
                    + "Note Id: ", mDescr.releaseNotes.noteId, 
                    "  Note Date: ", mDescr.releaseNotes.popupDate, 
                    "  Note Title: ", mDescr.releaseNotes.popupTitle
				);				
				// Returning here also skips the video link setup below, so an earlier page's link
				// and play button stay as they were.
				return;
		    }

            // I am not sure Unity recognizes the typical standard "//" url such as "//www.cnn.com"
            // Instead it REQUIRES the https:// at the begininng!
		    if (!imageLink.StartsWith("https://"))
		        imageLink = string.Concat("https://", imageLink);

			ShowLoadingGraphic(true);
            // The note id goes with the callback so a late image for a page the user has already
            // left is ignored.
            mImageLoader.GetImage(mDescr.releaseNotes.noteId, imageLink, Call<WhatsNewImageLoaderResponse>.Make<int>(OnWNImageLoaded, mDescr.releaseNotes.noteId));

		    // Youtube Code
			string youtubeUrl = null;
			if(!string.IsNullOrWhiteSpace(mDescr.releaseNotes.youtubeCode))
				youtubeUrl = mDescr.releaseNotes.youtubeCode.Trim();

			if(localisedNotes != null && !string.IsNullOrWhiteSpace(localisedNotes.youtubeCode))
				youtubeUrl = localisedNotes.youtubeCode.Trim();

			if(!string.IsNullOrEmpty(youtubeUrl))
			{
				if(m_WebsiteSelectableLabel != null)
				{
					m_WebsiteSelectableLabel.readOnly = true;
					m_WebsiteSelectableLabel.value = youtubeUrl;
					m_WebsiteSelectableLabel.gameObject.SetActive(true);
				}

				if(m_PlayButton != null)
					m_PlayButton.SetActive(true);
			}
			else
			{	// Make sure links and icons are invisible
				if(m_WebsiteSelectableLabel != null)
					m_WebsiteSelectableLabel.gameObject.SetActive(false);

				if(m_PlayButton != null)
					m_PlayButton.SetActive(false);
			}
		}

		private void ShowLoadingGraphic(bool isLoading)
		{
			if(m_LoadingGraphic != null)
			{
				m_LoadingGraphic.SetActive(isLoading);
				// The image is toggled only when a loading graphic exists; otherwise it stays in
				// its current state.
				mImage.gameObject.SetActive(!isLoading);
			}
		}

		/// <summary>
		/// Sets the image on the widget
		/// </summary>
		public void UpdateVisuals()
		{
			ShowLoadingGraphic(false);
			// Falls back to the default texture when no image is stored for this id.
			mImage.mainTexture = mImageLoader.GetImageForId(mDescr.releaseNotes.noteId);
		}

		/// <summary>
		/// Called when an image has been loaded
		/// </summary>
		/// <param name="resp">The response from the loader</param>
		/// <param name="noteId">The note's id. If this doesn't match our current id, then we don't update the UI</param>
		private void OnWNImageLoaded(WhatsNewImageLoaderResponse resp, int noteId)
		{
			// Paging can move on before a download finishes, so only the current note's image is
			// applied.
			if(mDescr != null && mDescr.releaseNotes != null && mDescr.releaseNotes.noteId == noteId)
				UpdateVisuals();
		}

		/// <summary>
		/// Requests further release notes to display in this dialog
		/// </summary>
		/// <param name="id">Id of descriptor to load</param>
		private void RequestNotes(int id)
		{
			// Notes downloaded earlier are reused without another request while the dialog is
			// open.
			if(mDescriptors.ContainsKey(id))
			{
				mDescr = mDescriptors[id];
				SetData();
			}
			else
				Singleton<RootView>.Inst.FrameworkComms.GetReleaseNotes(id.ToString(), Call<FrameworkResponse>.Make(ResponseOnWhatsNewLoaded));
		}

		/// <summary>
		/// Callback for downloading a WhatsNew descriptor
		/// </summary>
		/// <param name="resp">The response from Framework</param>
		private void ResponseOnWhatsNewLoaded(FrameworkResponse resp)
		{
			if(resp.Successful)
			{
				log.Info("Received initial What's New response: ", resp.Data);

				FrameworkReleaseNotesDescr descr = JSONUtils.DeserialiseStr<FrameworkReleaseNotesDescr>(resp.Data);

				// A nonzero error or a missing body leaves the current page as it was.
				if(descr.error != 0 || descr.releaseNotes == null)
					return;

				mDescriptors[descr.releaseNotes.noteId] = descr;
				mDescr = descr;

				SetData();
			}
		}

		#endregion
	}
}
