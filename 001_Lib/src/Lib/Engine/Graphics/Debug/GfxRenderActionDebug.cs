/*
 * Collects colored line segments from shape helpers and draws them all as immediate-mode GL lines
 * in one pass, using a vertex-colored, alpha-blended material built at construction. Each Add
 * method only appends segments to a list. Render submits them and clears the list, so callers must
 * re-add shapes before every Render they should appear in. The 2D helpers put lines at z = 0 and
 * use the given coordinates as they are, under whatever GL matrices are current at render time.
 * Dispose destroys the material.
 */
namespace Lib.Engine.Graphics.Debug {
  public class GfxRenderActionDebug: Lib.Core.Process.Disposable {
    protected UnityEngine.Material mLineMaterial;
    protected System.Collections.Generic.List<DebugLine> mLines = new System.Collections.Generic.List<DebugLine>();

    /// <summary>
    /// One segment with its endpoints and color; the 2D constructor fixes both z values at 0 and
    /// the 3D one overrides them.
    /// </summary>
    protected struct DebugLine {
      public DebugLine(float startx, float starty, float endx, float endy, UnityEngine.Color32 col) {
        StartX = startx; StartY = starty; StartZ = 0.0f;
        EndX = endx; EndY = endy; EndZ = 0.0f;
        Color = col;
      }

      public DebugLine(float startx, float starty, float startz, float endx, float endy, float endz, UnityEngine.Color32 col) : this(startx, starty, endx, endy, col) {
        StartZ = startz; EndZ = endz;
      }

      public float StartX;
      public float StartY;
      public float StartZ;
      public float EndX;
      public float EndY;
      public float EndZ;
      public UnityEngine.Color32 Color;
    }

    public GfxRenderActionDebug() {
      // The material is built from inline shader source: source-alpha blending, no depth writes,
      // no culling, with vertex position and color bound directly so GL.Color reaches the pixels.
      mLineMaterial = new UnityEngine.Material(
        "Shader \"Lines/Colored Blended\" {" +
              "SubShader { Pass {" +
                  "     Blend SrcAlpha OneMinusSrcAlpha" +
                  "     ZWrite Off Cull Off Fog { Mode Off }" +
                  "     BindChannels {" +
                  "      Bind \"vertex\", vertex Bind \"color\", color }} } }"
      );
      // HideAndDontSave keeps the material and its shader out of the hierarchy and out of scene
      // saving and unloading, which is why Dispose destroys the material explicitly.
      mLineMaterial.hideFlags = UnityEngine.HideFlags.HideAndDontSave;
      mLineMaterial.shader.hideFlags = UnityEngine.HideFlags.HideAndDontSave;
    }

    public override void Dispose() {
      UnityEngine.Object.Destroy(mLineMaterial);
      mLineMaterial = null;
      base.Dispose();
    }

    public void AddLine2D(float startx, float starty, float endx, float endy, UnityEngine.Color32 col) {
      mLines.Add(new DebugLine(startx, starty, endx, endy, col));
    }

    public void AddLine3D(float startx, float starty, float startz, float endx, float endy, float endz, UnityEngine.Color32 col) {
      mLines.Add(new DebugLine(startx, starty, startz, endx, endy, endz, col));
    }

    public void AddLine3D(UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color32 col) {
      mLines.Add(new DebugLine(start.x, start.y, start.z, end.x, end.y, end.z, col));
    }

    public void AddCircle(float centerX, float centerY, float radius, int segments, UnityEngine.Color32 col) {
      // Walks the circle in equal angle steps from the top point (centerX, centerY + radius). With
      // 4 segments the step is π/2, so the first segment ends at (centerX - radius, centerY) and
      // the fourth returns to the top. Zero segments draws nothing.
      float step = UnityEngine.Mathf.PI*2.0f/segments;
      float theta = step;
      float prevX = centerX;
      float prevZ = radius+centerY;

      for (int i = 0; i < segments; i++) {
        float x = -UnityEngine.Mathf.Sin (theta) * radius + centerX;
        float z = UnityEngine.Mathf.Cos (theta) * radius + centerY;
        theta += step;

        mLines.Add(new DebugLine(prevX, prevZ, x, z, col));
        prevX = x;
        prevZ = z;
      }
    }

    public void AddSphere(UnityEngine.Vector3 center, float radius, int segments, UnityEngine.Color32 col) {
      AddSphere(center.x, center.y, center.z, radius, segments, col);
    }

    public void AddSphere(float centerX, float centerY, float centerZ, float radius, int segments, UnityEngine.Color32 col) {
      // Draws three great circles through the center, in the XY, XZ and YZ planes, reusing one
      // unit-circle sample per step scaled by radius; each step adds three segments.
      float step = UnityEngine.Mathf.PI*2.0f/segments;
      float theta = step;
      float prevX = 0.0f;
      float prevY = 1.0f;

      for (int i = 0; i < segments; i++) {
        float x = UnityEngine.Mathf.Sin (theta);
        float y = UnityEngine.Mathf.Cos (theta);
        theta += step;

        var prevXR = prevX*radius;
        var prevYR = prevY*radius;
        var xR = x*radius;
        var yR = y*radius;

        mLines.Add(new DebugLine(centerX + prevXR, centerY + prevYR, centerZ, centerX + xR, centerY + yR, centerZ, col));
        mLines.Add(new DebugLine(centerX + prevXR, centerY, centerZ + prevYR, centerX + xR, centerY, centerZ + yR, col));
        mLines.Add(new DebugLine(centerX, centerY + prevXR, centerZ + prevYR, centerX, centerY + xR, centerZ + yR, col));

        prevX = x;
        prevY = y;
      }
    }

    public void AddEllipse(float centerX, float centerY, float radiusX, float radiusY, int segments, UnityEngine.Color32 col) {
      float step = UnityEngine.Mathf.PI*2.0f/segments;
      float theta = step;
      // Same walk as AddCircle but with separate horizontal and vertical radii, starting at the
      // top point (centerX, centerY + radiusY).
      float prevX = centerX;
      float prevZ = radiusY+centerY;

      for (int i = 0; i < segments; i++) {
        float x = -UnityEngine.Mathf.Sin (theta) * radiusX + centerX;
        float z = UnityEngine.Mathf.Cos (theta) * radiusY + centerY;
        theta += step;

        mLines.Add(new DebugLine(prevX, prevZ, x, z, col));
        prevX = x;
        prevZ = z;
      }
    }

    public void AddRay(float startX, float startY, float dirX, float dirY, float length, UnityEngine.Color32 col) {
      // dir is scaled by length as given, so only a unit dir gives a ray exactly length long.
      var endX = startX + dirX*length;
      var endY = startY + dirY*length;
      mLines.Add(new DebugLine(startX, startY, endX, endY, col));
    }

    public void AddRay2D(UnityEngine.Vector2 start, UnityEngine.Vector2 dir, float length, UnityEngine.Color32 col) {
      AddRay(start.x, start.y, dir.x, dir.y, length, col);
    }

    public void AddBox2D(float x, float y, float w, float h, UnityEngine.Color32 col) {
      // Four edges of the axis-aligned rectangle with corner (x, y), width w and height h.
      mLines.Add(new DebugLine(x, y, x+w, y, col));
      mLines.Add(new DebugLine(x, y, x, y+h, col));
      mLines.Add(new DebugLine(x, y+h, x+w, y+h, col));
      mLines.Add(new DebugLine(x+w, y, x+w, y+h, col));
    }

    public void AddBox3D(float x, float y, float z, float w, float h, UnityEngine.Color32 col) {
      // Same rectangle drawn flat in the XY plane at depth z; it has no extent along z.
      mLines.Add(new DebugLine(x, y, z, x+w, y, z, col));
      mLines.Add(new DebugLine(x, y, z, x, y+h, z, col));
      mLines.Add(new DebugLine(x, y+h, z, x+w, y+h, z, col));
      mLines.Add(new DebugLine(x+w, y, z, x+w, y+h, z, col));
    }

    public void AddBox3D(UnityEngine.Vector3 pos, float w, float h, UnityEngine.Color32 col) {
      AddBox3D(pos.x, pos.y, pos.z, w, h, col);
    }

    public void AddBox2DArea(UnityEngine.Rect area, UnityEngine.Color32 col) {
      AddBox2D(area.x, area.y, area.width, area.height, col);
    }

    public void AddHermite2d(Lib.Core.Math.Hermite2d curve, UnityEngine.Color32 col, bool renderPoints = false, float step = 0.1f) {
      if (curve != null) {
        float prevX = 0.0f;
        float prevY = 0.0f;
        // Samples the curve from 0 upward in step increments while below 1 and joins consecutive
        // samples; the first sample only seeds the previous point.
        for (float i = 0.0f; i < 1.0f; i += step) {
          var evalPoint = curve.Evaluate(i);
          if (i > 0.0f) {
            AddLine2D(prevX, prevY, evalPoint.x, evalPoint.y, col);
          }
          prevX = evalPoint.x;
          prevY = evalPoint.y;
        }

        if (renderPoints) {
          for (int i = 0; i < curve.Points.Count; i++) {
            // Each control point gets a 6 by 6 box centered on it.
            AddBox2D(curve.Points[i].x-3.0f,curve.Points[i].y-3.0f, 6.0f, 6.0f, col);
          }
        }
      }
    }

    public void Render() {
      int linecount = mLines.Count;
      if (linecount > 0) {
        // There are marginal gains in batching the
        // same colors, but only when GL.Color calls are limited.
        // In testing, the CPU level optimizations are too few
        // to warrent the speed loss on submitting more draw calls to the GPU.
        mLineMaterial.SetPass(0);
        UnityEngine.GL.PushMatrix();
        UnityEngine.GL.Begin(UnityEngine.GL.LINES);
        // Each line emits its color and then its two endpoints, two vertices per GL.LINES segment.
        for (int i = 0; i < linecount; i++) {
          var lineData = mLines[i];

          UnityEngine.GL.Color(lineData.Color);
          UnityEngine.GL.Vertex3(lineData.StartX, lineData.StartY, lineData.StartZ);
          UnityEngine.GL.Vertex3(lineData.EndX, lineData.EndY, lineData.EndZ);
        }
        UnityEngine.GL.PopMatrix();
        UnityEngine.GL.End();

        mLines.Clear();
      }
    }
  }
}
