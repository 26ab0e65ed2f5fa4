/*
 * Shows a texture loaded through the descriptor manager on a UITexture. A context update turns
 * PathValue plus Suffix into DescriptorURL, and setting a different URL starts a load. The load
 * callback creates a hidden GfxSprite from the bitmap descriptor and copies its atlas texture, UV
 * rectangle and size onto the UITexture. Update then keeps comparing the sprite's atlas texture
 * with the one shown and re-applies it when they differ. OnDestroy disposes the sprite.
 */
using UnityEngine;
using Lib.Engine.Components;
using Lib.Core.Process;
using Lib.Engine.Descriptor;
using Lib.Core.Utils;
using Lib.Engine.Graphics.Display;

[AddComponentMenu("Context/NGUI Texture Loader Component")]
[RequireComponent(typeof(UITexture))]
public class NGUITextureComponent : ContextBindComponent 
{
	private UITexture mTexture;
	private int mStartHeight;
	private int mStartWidth;
	/// <summary>
	/// Cleared while a load is pending and set once a sprite has been applied, gating the polling
	/// in Update.
	/// </summary>
	private bool mCheckForUpdates;

	private GfxSprite mGFXSprite;

	public bool UpdateNow;

	public enum ScaleType
	{
		Width,
		Height,
		None
	}

	public string PathValue;

	public string Suffix = "/vis_normal.txt";

	[SerializeField]
	private string mDescriptorURL = string.Empty;

	public string DescriptorURL
	{
		get
		{
			return mDescriptorURL;
		}
		set
		{
			// Only a changed URL triggers a load, so repeated context updates with the same path
			// do nothing.
			if (mDescriptorURL != value)
			{
				mDescriptorURL = value;
				LoadDescriptorTexture();
			}
		}
	}

	public NGUITextureComponent.ScaleType ScalingMethod;

	protected override void Awake ()
	{
		if (DescriptorURL != string.Empty) { LoadDescriptorTexture(); }
	}

	protected override void OnDestroy()
	{
		mCheckForUpdates = false;
		Disposable.SafeDispose(ref mGFXSprite);
		base.OnDestroy();
	}
	
	private void LoadDescriptorTexture()
	{
		mCheckForUpdates = false;
		// The callback is named by the string "OnTextureLoad", so renaming that method requires
		// changing this call.
		Singleton<DescrManager>.Inst.Load(DescriptorURL, WeakCall<Descr>.Make(this,"OnTextureLoad"));
	}

	public void OnTextureLoad(Descr d)
	{
		// Anything other than a BitmapDescr is ignored and leaves the current sprite in place.
		BitmapDescr bd = d as BitmapDescr;

		if (bd != null) 
		{
			Disposable.SafeDispose(ref mGFXSprite);
			//create the new display
			mGFXSprite = bd.CreateDisplay() as GfxSprite;
			// The sprite stays hidden; only its atlas texture and sprite info are used.
			mGFXSprite.Visible = false;

			SetTexture(mGFXSprite.SpriteAtlasInstance.TextureAtlas.AtlasBase.Texture);
			mCheckForUpdates = true;
		} 
	}

	private void SetTexture(Texture t)
	{
		// The first call caches the UITexture and its authored size, which the scaling below uses
		// as the target.
		if (mTexture == null) 
		{
			mTexture = GetComponent<UITexture>();
			mStartHeight =  mTexture.height;
			mStartWidth =  mTexture.width;
		}

		mTexture.mainTexture = t;
		Lib.Engine.Params.SpriteInfoParams sp = mGFXSprite.AtlasInfo.GetInfo(0);

		// Selects a region from the atlas's top-left corner, since UV y runs upward. With Umax 0.5
		// and Vmax 0.25, the rect starts at (0, 0.75) and is 0.5 wide and 0.25 high.
		mTexture.uvRect = new Rect(0, 1 - (sp.Vmax), (sp.Umax),  sp.Vmax);

        if (ScalingMethod == ScaleType.Height)
        {
            // Keeps the authored height and scales the width to the sprite's aspect. A 200-high
            // texture showing a 100 x 50 sprite gets ratio 4 and width 400.
            float ratio = mStartHeight / (float)sp.Height;
            mTexture.height = mStartHeight;
            mTexture.width = (int)((float)sp.Width * ratio);
        }
        else if (ScalingMethod == ScaleType.Width)
        {
            float ratio = mStartWidth / (float)sp.Width;
            mTexture.height = (int)((float)sp.Height * ratio);
            mTexture.width = mStartWidth;
        }
        else
        {
            // With no scaling, the sprite's own pixel size is used.
            mTexture.height = (int)sp.Height;
            mTexture.width = (int)sp.Width;
        }
	}

	public override string GetBindString()
	{
		return PathValue;
	}

	protected override void UpdateValue (Lib.Engine.GameData.Context context)
	{
		var str = context.Process (PathValue);
		// With the default suffix, 'icons/sword' becomes 'icons/sword/vis_normal.txt'.
		str = Lib.Core.Utils.StringUtil.EmptyStringBuilder.Append(str).Append(Suffix).ToString();

		DescriptorURL = str;
	}

	private void Update()
	{
		// Each link of the atlas chain is checked, and the texture is re-applied only when the
		// atlas now holds a different texture from the one shown.
		if (mCheckForUpdates == true && 
		    mGFXSprite != null && 
		    mTexture != null &&
			mGFXSprite.SpriteAtlasInstance != null && 
		    mGFXSprite.SpriteAtlasInstance.TextureAtlas != null && 
		    mGFXSprite.SpriteAtlasInstance.TextureAtlas.AtlasBase != null &&
			mGFXSprite.SpriteAtlasInstance.TextureAtlas.AtlasBase.Texture != null 
		    && mGFXSprite.SpriteAtlasInstance.TextureAtlas.AtlasBase.Texture != mTexture.mainTexture)
		{
			SetTexture(mGFXSprite.SpriteAtlasInstance.TextureAtlas.AtlasBase.Texture);
		}
	}
}
