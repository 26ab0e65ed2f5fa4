/*
 * Colour value holding hue, saturation, brightness and alpha, with conversion to and from Unity
 * Color and interpolation between two such colours. FromColor gives hue as a fraction of a full
 * turn, saturation as (max-min)/max and brightness as the largest channel. ToColor reverses this
 * by hue sector and clamps the channels.
 */
using UnityEngine;

namespace Game.Utils
{
    /// <summary>   Allows HSB colours in the shader bar stylers 
    /// </summary>
    [System.Serializable]
    public struct HSBColor
    {
        /// <summary>
        /// Hue as a fraction of 360 degrees; with nonzero saturation, ToColor treats values above 1
        /// as black.
        /// </summary>
        public float h;

        public float s;

        public float b;

        public float a;

        public HSBColor(float h, float s, float b, float a)
        {
            this.h = h;
            this.s = s;
            this.b = b;
            this.a = a;
        }

        public HSBColor(float h, float s, float b)
        {
            this.h = h;
            this.s = s;
            this.b = b;
            this.a = 1f;
        }

        public HSBColor(Color col)
        {
            HSBColor temp = FromColor(col);
            this.h = temp.h;
            this.s = temp.s;
            this.b = temp.b;
            this.a = temp.a;
        }

        public static HSBColor FromColor(Color color)
        {
            HSBColor ret = new HSBColor(0f, 0f, 0f, color.a);

            float r = color.r;
            float g = color.g;
            float b = color.b;

            float max = Mathf.Max(r, Mathf.Max(g, b));

            // Black returns early with hue and saturation 0, so the division by max below never
            // sees zero.
            if (max <= 0)
            {
                return ret;
            }

            float min = Mathf.Min(r, Mathf.Min(g, b));
            float dif = max - min;

            if (max > min)
            {
                // Each branch places hue in the span around the largest channel; for example (1,
                // 0, 1) reaches the blue branch, giving 1 * 60 + 240 = 300 degrees, stored as
                // about 0.833.
                if (g == max)
                {
                    ret.h = (b - r) / dif * 60f + 120f;
                }
                else if (b == max)
                {
                    ret.h = (r - g) / dif * 60f + 240f;
                }
                else if (b > g)
                {
                    ret.h = (g - b) / dif * 60f + 360f;
                }
                else
                {
                    ret.h = (g - b) / dif * 60f;
                }
                if (ret.h < 0)
                {
                    ret.h = ret.h + 360f;
                }
            }
            else
            {
                // When all channels are equal, hue is 0, and saturation below comes out 0 as well.
                ret.h = 0;
            }

            ret.h *= 1f / 360f;
            ret.s = (dif / max) * 1f;
            ret.b = max;

            return ret;
        }

        public static Color ToColor(HSBColor hsbColor)
        {
            float r = hsbColor.b;
            float g = hsbColor.b;
            float b = hsbColor.b;
            // Zero saturation leaves all three channels at the brightness, a gray.
            if (hsbColor.s != 0)
            {
                float max = hsbColor.b;
                float dif = hsbColor.b * hsbColor.s;
                float min = hsbColor.b - dif;

                // For example h 0.5 with s 1 and b 1 gives 180 degrees, max 1 and min 0, and the
                // sector below 240 yields r 0, g 1, b 1.
                float h = hsbColor.h * 360f;

                if (h < 60f)
                {
                    r = max;
                    g = h * dif / 60f + min;
                    b = min;
                }
                else if (h < 120f)
                {
                    r = -(h - 120f) * dif / 60f + min;
                    g = max;
                    b = min;
                }
                else if (h < 180f)
                {
                    r = min;
                    g = max;
                    b = (h - 120f) * dif / 60f + min;
                }
                else if (h < 240f)
                {
                    r = min;
                    g = -(h - 240f) * dif / 60f + min;
                    b = max;
                }
                else if (h < 300f)
                {
                    r = (h - 240f) * dif / 60f + min;
                    g = min;
                    b = max;
                }
                else if (h <= 360f)
                {
                    r = max;
                    g = min;
                    b = -(h - 360f) * dif / 60f + min;
                }
                else
                {
                    r = 0;
                    g = 0;
                    b = 0;
                }
            }

            // Channels are clamped to 0..1; alpha passes through unclamped.
            return new Color(Mathf.Clamp01(r), Mathf.Clamp01(g), Mathf.Clamp01(b), hsbColor.a);
        }

        public Color ToColor()
        {
            return ToColor(this);
        }

        public override string ToString()
        {
            // Alpha is left out of the text.
            return "H:" + h + " S:" + s + " B:" + b;
        }

        public static HSBColor Lerp(HSBColor a, HSBColor b, float t)
        {
            // A zero-brightness endpoint takes the other endpoint's hue and saturation whole, for
            // any t; only brightness and alpha are blended then.
            float h, s;

            //check special case were a or b is gray -> always keep hue then
            if (a.b == 0)
            {
                h = b.h;
                s = b.s;
            }
            else if (b.b == 0)
            {
                h = a.h;
                s = a.s;
            }
            else
            {
                // test for shortest distance SHOULD BE < HALF A CIRCLE 
                if (a.s == 0)
                    h = b.h;
                else if (b.s == 0)
                    h = a.h;
                else
                {
                    // works around bug with LerpAngle
                    float angle = Mathf.LerpAngle(a.h * 360f, b.h * 360f, t);
                    // LerpAngle takes the short way round and can return angles beyond 0..360; for
                    // a.h 0.95 (342 degrees), b.h 0.05 (18 degrees) and t 0.75 it gives 369, which
                    // wraps to 9, so h is 0.025.
                    while (angle < 0f)
                        angle += 360f;
                    while (angle > 360f)
                        angle -= 360f;
                    h = angle / 360f;
                }
                // A zero-saturation endpoint yields the other's hue without blending, while
                // saturation itself is still interpolated.
                s = Mathf.Lerp(a.s, b.s, t);
            }
            return new HSBColor(h,
                   s,
                   Mathf.Lerp(a.b, b.b, t),
                   Mathf.Lerp(a.a, b.a, t));
        }
    }
}
