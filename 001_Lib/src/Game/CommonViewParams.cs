using System.Collections.Generic;
using Lib.Engine.Params;

namespace Game
{
	/// <summary>
	/// What every view's params hold: its camera's settings and the HUD prefabs it shows.
	/// </summary>
	public class CommonViewParams : ParamsBase
	{
		public CameraParams GameCamera = new CameraParams();
		public List<string> Huds = new List<string>();
	}
}
