using UnityEngine;

namespace Game.Controllers.Meta
{
	/// <summary>
	/// An object of a sector or planet map; its instance data gives its place on the map ("x",
	/// "y").
	/// </summary>
	public class MetaObjectController : ObjectController
	{
		public void Init(string context)
		{
			SetContext(context);
		}

		public Vector2 Pos
		{
			get
			{
				float x = 0f, y = 0f;
				if (CurrentContext != null)
				{
					CurrentContext.TryGetValue("x", out x);
					CurrentContext.TryGetValue("y", out y);
				}
				return new Vector2(x, y);
			}
		}
	}
}
