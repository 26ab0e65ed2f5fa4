using UnityEngine;
using Lib.Core.Utils;
using Lib.Engine.Graphics;

namespace Lib.Engine.Graphics
{
	public class GfxLighting {
		public GfxLighting() {
		}
		
		/// <summary>
		/// Both tints start as grey; any later assignment goes through the clamp.
		/// </summary>
		Color mTintColorShadow = Color.grey; /// Used when the brightness is low
		public Color TintColorShadow {
			get { return mTintColorShadow; }
			set { SetClampedColor( ref mTintColorShadow, value ); }
		}
		
		Color mTintColorHighlight = Color.grey; /// Used when there's extra light
		public Color TintColorHighlight {
			get { return mTintColorHighlight; }
			set { SetClampedColor( ref mTintColorHighlight, value ); }
		}
		
		/// Don't allow colors to ever be 1.0
		private void SetClampedColor( ref Color target, Color value ) {
			// Caps each colour channel at 0.99 so a tint never reaches full 1.0; values at or
			// below stay unchanged and alpha passes through.
			target.r	= Mathf.Min( value.r, 0.99f );
			target.g	= Mathf.Min( value.g, 0.99f );
			target.b	= Mathf.Min( value.b, 0.99f );
			target.a	= value.a;
		}
	}
}
