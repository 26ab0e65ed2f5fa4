using System;
using Lib.Core.Process;
using Lib.Engine.Graphics;
using UnityEngine;

namespace Game.Visual
{
	/// <summary>
	/// A planet (or sun) shown in 3D: a root object holding the loaded mesh as its first child,
	/// the viewport it is shown in, its lens flare's screen place, ring scale and light direction.
	/// </summary>
	public class PlanetMesh : Disposable
	{
		public GameObject Root;
		public GfxViewport Viewport;
		public GlobalParams.PlanetParams PlanetParams;
		public Vector3 LightDirection = Vector3.forward;
		public Vector3 LensflareScreenPos;
		public float RingScale = 1f;

		/// <summary>
		/// Loads the mesh prefab, puts a copy of it under a new root and hands the planet over with
		/// arg.
		/// </summary>
		public void Load<T>(string url, string material, Action<PlanetMesh, T> onLoaded, T arg)
		{
			Root = new GameObject(url);
			GameObject prefab = Resources.Load(url, typeof(GameObject)) as GameObject;
			if (prefab != null)
			{
				GameObject mesh = (GameObject)UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
				mesh.transform.SetParent(Root.transform);
			}
			if (onLoaded != null)
			{
				onLoaded(this, arg);
			}
		}

		public void InitTransform(Vector3 pos, float scale = 1f)
		{
			if (Root != null)
			{
				Root.transform.position = pos;
				Root.transform.localScale = new Vector3(scale, scale, scale);
			}
		}

		public void SetLightParameters(Vector3 direction)
		{
			LightDirection = direction.normalized;
		}

		/// <summary>
		/// Places the planet's lens flare where the backdrop camera sees it, on the game view's
		/// scale.
		/// </summary>
		public static void UpdatePlanetLensflare(CommonView view, PlanetMesh mesh, Vector3 pos, Camera backgroundCamera, Camera gameCamera, float scale, float backdropSizeMultiplierInv, Lib.Engine.Entity.Entity root)
		{
			if (mesh == null || backgroundCamera == null)
			{
				return;
			}
			mesh.LensflareScreenPos = backgroundCamera.WorldToScreenPoint(pos) * (backdropSizeMultiplierInv * scale);
		}

		public static void UpdatePlanetRing(Camera camera, PlanetMesh mesh, float offset, float ringScale, int ringCount, bool faceCamera)
		{
			if (mesh == null || mesh.Root == null)
			{
				return;
			}
			mesh.RingScale = ringScale;
		}

		public override void Dispose()
		{
			if (Viewport != null && Root != null)
			{
				Viewport.RemoveUnityMesh(Root, true);
			}
			SafeDisposeGameObject(ref Root);
			base.Dispose();
		}
	}
}
