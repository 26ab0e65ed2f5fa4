using Lib.Engine.Graphics;
using UnityEngine;

namespace Game.Params
{
	/// <summary>
	/// One backdrop mesh in its viewport, built from its params: each layer gives Count quads, its
	/// elements in turn, strewn between the layer's radii (half the backdrop's size where they are
	/// unset) and depths, in the mesh's colour, drawn from the atlas that the elements' art is in.
	/// The strewing is the same each time the mesh is built.
	/// </summary>
	public class BackgroundMeshInstance : GfxInstanceBase
	{
		private GfxTextureAtlas mAtlas;

		public BackgroundMeshInstance(BackgroundViewportParams vp, GfxViewport viewport)
		{
			Primitive = new GfxPrimitive(vp.MeshName, false, viewport.Root, GfxPrimitive.RendererType.Mesh);
			UseColors = true;
			mAtlas = Gfx.Inst.GetTextureAtlas(vp.Atlas, null);
			if (mAtlas != null)
			{
				mAtlas.AddRef();
			}
			Build(vp.MeshParams);
		}

		/// <summary>
		/// The atlas the mesh draws from; null when its elements name no art of the atlas manifest.
		/// </summary>
		public GfxTextureAtlas Atlas { get { return mAtlas; } }

		private void Build(BackgroundMeshParams mesh)
		{
			int quads = 0;
			foreach (LayerParams layer in mesh.Layers)
			{
				quads += layer.Elements != null && layer.Elements.Count > 0 ? layer.Count : 0;
			}
			ReallocateData(quads * 2, quads * 3, 0, false);
			int quad = 0;
			for (int l = 0; l < mesh.Layers.Count; l++)
			{
				LayerParams layer = mesh.Layers[l];
				System.Random random = new System.Random(l);
				for (int i = 0; layer.Elements != null && layer.Elements.Count > 0 && i < layer.Count; i++, quad++)
				{
					ElementParams element = layer.Elements[i % layer.Elements.Count];
					float minRadius = layer.MinRadius >= 0f ? layer.MinRadius : 0f;
					float maxRadius = layer.MaxRadius >= 0f ? layer.MaxRadius : mesh.BackgroundSize.x * 0.5f;
					float radius = minRadius + (float)random.NextDouble() * (maxRadius - minRadius);
					float angle = (float)random.NextDouble() * Mathf.PI * 2f;
					float z = layer.ZMin + (float)random.NextDouble() * (layer.ZMax - layer.ZMin);
					Vector2 size = element.ScaleToBackgroundSize ? mesh.BackgroundSize : new Vector2(element.Width, element.Height);
					AddQuad(quad, new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, z), size, element.UVScaleFactor, mesh.Color);
				}
			}
			UpdateMeshData(quads * 6, quads * 4, null, false);
			Update(0, quads * 2);
		}

		private void AddQuad(int quad, Vector3 centre, Vector2 size, Vector2 uvScale, Color32 color)
		{
			int v = quad * 4;
			Vector2 half = size * 0.5f;
			mVertices[v] = centre + new Vector3(-half.x, -half.y, 0f);
			mVertices[v + 1] = centre + new Vector3(-half.x, half.y, 0f);
			mVertices[v + 2] = centre + new Vector3(half.x, half.y, 0f);
			mVertices[v + 3] = centre + new Vector3(half.x, -half.y, 0f);
			mUvs[v] = Vector2.zero;
			mUvs[v + 1] = new Vector2(0f, uvScale.y);
			mUvs[v + 2] = uvScale;
			mUvs[v + 3] = new Vector2(uvScale.x, 0f);
			for (int k = 0; k < 4; k++)
			{
				mColors[v + k] = color;
			}
			int[] corners = { 0, 1, 2, 0, 2, 3 };
			for (int k = 0; k < 6; k++)
			{
				mIndicies[quad * 6 + k] = v + corners[k];
			}
		}

		public override void Dispose()
		{
			if (mAtlas != null)
			{
				mAtlas.Release();
				mAtlas = null;
			}
			base.Dispose();
		}
	}
}
