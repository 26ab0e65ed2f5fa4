using System.Collections.Generic;
using Lib.Core;
using Lib.Core.Data;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using UnityEngine;

namespace Game.UIControllers.WhatsNew
{
	/// <summary>
	/// The response from the Whats New image loader
	/// </summary>
	public struct WhatsNewImageLoaderResponse
	{
		/// <summary>
		/// The id of the image (corresponds to the id of the what's new message)
		/// </summary>
		public int Id;
		/// <summary>
		/// The texture for that message
		/// </summary>
		public Texture2D Tex;

		/// <summary>
		/// Initializes a new instance of the <see cref="Game.UIControllers.WhatsNew.WhatsNewImageLoaderResponse"/> struct.
		/// </summary>
		public WhatsNewImageLoaderResponse(int id, Texture2D tex)
		{
			// Id matches the What's New note id used as the cache key.
			Id = id;
			Tex = tex;
		}
	}

	/// <summary>
	/// Handles the downloading of the What's New images sent by the server
	/// </summary>
	public sealed class WhatsNewImageLoader : Disposable
	{
		#region Members

		/// <summary>
		/// The default texture used if one couldn't be downloaded
		/// </summary>
		private const string DEFAULT_TEXTURE_PATH = "UIComponents/whats_new/default_release_notes.png";		
		/// <summary>
		/// A failure count reaching this value switches the id to the default texture, so each url
		/// is tried at most twice.
		/// </summary>
		private const int MAX_DOWNLOAD_ATTEMPTS = 2;

		/// <summary>
		/// mImages caches finished textures; mPending queues callbacks for each id; mFailed counts
		/// failures; mUrls keeps the url for retries.
		/// </summary>
		private Dictionary<int, Texture2D> mImages = new Dictionary<int, Texture2D>();
		private Dictionary<int, List<Call<WhatsNewImageLoaderResponse>>> mPending = new Dictionary<int, List<Call<WhatsNewImageLoaderResponse>>>();
		private Dictionary<int, int> mFailed = new Dictionary<int, int>();
		private Dictionary<int, string> mUrls = new Dictionary<int, string>();
		private bool mLoadingDefaultImage = false;
		private Texture2D mDefaultImage = null;
		private List<int> mIdsWaitingForDefault = new List<int>();

	    private const int IMAGE_SIZE_X = 480;
	    private const int IMAGE_SIZE_Y = 300;

		private static Logger log = Log.GetLoggerForClass(typeof(WhatsNewImageLoader));

		#endregion

		#region Methods

		/// <summary>
		/// Retrieves the image from the messageId
		/// </summary>
		/// <param name="msgId">The id of the messaeg</param>
		/// <param name="url">The url of the location of the image</param>
		/// <param name="callback">The callback to execute after completing download (can be a call directly via 'onload')</param>
		public void GetImage(int msgId, string url, Call<WhatsNewImageLoaderResponse> callback)
		{
			log.Info("GetAvatarImage for " + msgId);
			if(mImages.ContainsKey(msgId))
			{
				// Cached images are answered at once without a new download.
				callback.Process(new WhatsNewImageLoaderResponse(msgId, mImages[msgId]));
			}
			else if(!mFailed.ContainsKey(msgId) || mFailed[msgId] < MAX_DOWNLOAD_ATTEMPTS)
			{
				mUrls[msgId] = url;
				// Once an id has failed twice, nothing is called back, so callers must not rely on
				// a reply.
				DownloadImage(msgId, url, callback);
			}
		}

		/// <summary>
		/// Downloads the image asynchronously, with the specified callback
		/// </summary>
		/// <param name="msgId">The msg id.</param>
		/// <param name="url">The url of the image.</param>
		/// <param name="callback">The callback.</param>
		private void DownloadImage(int msgId, string url, Call<WhatsNewImageLoaderResponse> callback)
		{
			log.Info("downloading image from : " + url);
			if(!mPending.ContainsKey(msgId))
				mPending[msgId] = new List<Call<WhatsNewImageLoaderResponse>>();
			// Callbacks for the same id queue up and are all answered by a single load.
			mPending[msgId].Add(callback);

			// Ask the web service to load the image
			Singleton<Services>.Inst.WebService.Load(msgId, url, OnWWWFinishedImage, OnImageFailed);
		}

		/// <summary>
		/// Callback for when WWW finishes
		/// </summary>
		/// <param name="wwwr">The resulting WWW callback</param>
		private void OnWWWFinishedImage(WebService.Request wwwr)
		{
			// Downloads can finish after the owning dialog has disposed this loader.
			if (IsDisposed)
				return;			

			log.Info("Received Raw Image: ", wwwr.id, " - width: ", wwwr.www.textureNonReadable.width, " - height: ", wwwr.www.textureNonReadable.height, " - bytes: ", wwwr.www.bytes.Length);
		    OnImageLoaded(wwwr.id, wwwr.www.textureNonReadable);
		}

		/// <summary>
		/// Callback for when image finishes loading
		/// </summary>
		/// <param name="id">The id of the image</param>
		/// <param name="tex">The loaded tex</param>
		private void OnImageLoaded(int id, Texture2D tex)
		{
			try
			{
				// Stored before callbacks run so a callback asking GetImageForId already sees the
				// texture.
				mImages[id] = tex;

				// Process any pending callbacks on this image
				if(mPending.ContainsKey(id))
				{
					List<Call<WhatsNewImageLoaderResponse>> list = mPending[id];
					WhatsNewImageLoaderResponse r = new WhatsNewImageLoaderResponse(id, tex);
					for(int i = 0; i < list.Count; i++)
						list[i].Process(r);

					// The queue is set to null rather than removed; DownloadImage finds the key
					// still present and adds to null, so a later download for this id throws.
					mPending[id] = null;
					mUrls[id] = null;
				}
			}
			catch(System.Exception e)
			{
				// Errors thrown from a callback are logged so one bad callback does not break the
				// web service's own callback chain.
				log.Error("OnImageLoaded: " + e.Message);
			}
		}

		/// <summary>
		/// Callback for when a WWW has failed to download
		/// </summary>
		/// <param name="wwwr">The WWW result</param>
		private void OnImageFailed(WebService.Request wwwr)
		{
			if (IsDisposed)
				return;

			log.Warn("Image failed to download - sending default");

			// Increment the number of times this image has been attempted. Download the image just once more
			if(mFailed.ContainsKey(wwwr.id))
				mFailed[wwwr.id]++;
			else
				mFailed[wwwr.id] = 1;

			// Example: first failure sets the count to 1, which is below 2, so one retry follows;
			// a second failure sets 2 and loads the default.
			if(mFailed[wwwr.id] < MAX_DOWNLOAD_ATTEMPTS)
				Singleton<Services>.Inst.WebService.Load(wwwr.id, mUrls[wwwr.id], OnWWWFinishedImage, OnImageFailed);
			else
				LoadDefaultWhatsNewImage(wwwr.id);
		}

		/// <summary>
		/// Loads the default What's New image
		/// </summary>
		private void LoadDefaultWhatsNewImage(int id)
		{
			// If we already loaded the default image, send it immediately
			if(mDefaultImage != null)
			{
				// When the default image is already available the id is answered at once, yet it
				// is still added to the waiting list below.
				mImages[id] = mDefaultImage;
				OnImageLoaded(id, mImages[id]);
			}

			// If we are waiting for the default image to load, then just add the ID
			// and return early, it'll get there eventually
			if(mIdsWaitingForDefault.Contains(id))
				return;

			mIdsWaitingForDefault.Add(id);

			if (!mLoadingDefaultImage)
			{
				mLoadingDefaultImage = true;
				// The flag ensures only one load of the default texture is started, however many
				// ids fail.
				Singleton<DataManager>.Inst.Load(DEFAULT_TEXTURE_PATH, OnDefaultImageLoaded);
			}
		}

		/// <summary>
		/// Called when the default image has loaded
		/// </summary>
		/// <param name="obj">The texture</param>
		private void OnDefaultImageLoaded(object obj)
		{
			Texture2D tex = obj as Texture2D;
			DebugUtils.Assert(tex != null, "Texture loaded from UIComponents/whats_new/default_release_notes.png is null");
			if(tex != null)
			{
				mDefaultImage = tex;
				// Every id waiting for the default texture is answered with the same shared
				// texture.
				if(this.mImages != null && this.mIdsWaitingForDefault != null)
				{
					foreach(int id in mIdsWaitingForDefault)
					{
						mImages[id] = mDefaultImage;
						OnImageLoaded(id, mImages[id]);
					}

					mIdsWaitingForDefault.Clear();
				}
			}
		}

		/// <summary>
		/// Gets the loaded image for an id
		/// </summary>
		/// <returns>The loaded image, or the default image if none was loaded</returns>
		public Texture2D GetImageForId(int id)
		{
			Texture2D loadedTexture = null;
			mImages.TryGetValue(id, out loadedTexture);

			if(loadedTexture != null)
				return loadedTexture;

			// Otherwise just return the default texture.
			return mDefaultImage;
		}
		#endregion
	}
}
