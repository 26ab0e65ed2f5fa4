namespace Game
{
	/// <summary>
	/// The base and battle view's params: the backdrop, lights and the two cameras.
	/// </summary>
	public class GameViewParams : CommonViewParams
	{
		[System.Serializable]
		public class BackgroundParams
		{
			public LightParams MainLight = new LightParams();
			public float PlanetRotationSpeed;
			public float RingScaleMultiplier = 1f;
			/// <summary>
			/// Radians per second.
			/// </summary>
			public float RotationSpeed;
			public float ScrollSpeed = 0.1f;
			public float ScrollSpeedCombat = 0.1f;
		}

		public BackgroundParams Background = new BackgroundParams();
		public LightingParams Foreground = new LightingParams();
		public LightParams GameLight = new LightParams();
		public CameraParams CombatCamera = new CameraParams();
	}
}
