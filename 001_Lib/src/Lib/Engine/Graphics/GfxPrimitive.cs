/*
 * Makes a named GameObject, under the parent when one is given, with a MeshFilter showing this
 * primitive's own Mesh and a MeshRenderer whose shared material is set through Material.
 * RenderOrder and TriangleCount are only stored for callers, and Dispose destroys the GameObject.
 */
using UnityEngine;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// The engine object that carries one batch's mesh and material, under a parent object.
	/// </summary>
	public class GfxPrimitive
	{
		public enum RendererType
		{
			Mesh,
		}

		public readonly GameObject GameObject;
		public readonly Mesh Mesh = new Mesh();
		public readonly bool Dynamic;
		public int RenderOrder;
		public int TriangleCount;

		private readonly MeshRenderer mRenderer;

		public GfxPrimitive(string name, bool dynamic, GameObject parent, RendererType type)
		{
			Dynamic = dynamic;
			GameObject = new GameObject(name);
			if (parent != null)
			{
				GameObject.transform.SetParent(parent.transform);
			}
			GameObject.AddComponent<MeshFilter>().mesh = Mesh;
			mRenderer = GameObject.AddComponent<MeshRenderer>();
		}

		public GameObject GetGameObject { get { return GameObject; } }

		public Material Material
		{
			get { return mRenderer.sharedMaterial; }
			// Setting the shared material avoids Unity making a per-renderer copy.
			set { mRenderer.sharedMaterial = value; }
		}

		public void Dispose()
		{
			Object.Destroy(GameObject);
		}
	}
}
