/*
 * Colour conversion the flag shader takes: RGB2HSL gives a colour's hue, saturation and lightness
 * (each 0..1) in r, g and b, and keeps its alpha.
 */
using UnityEngine;

public static class ColorExtensions
{
    public static Color RGB2HSL(this Color c)
    {
        float max = Mathf.Max(c.r, Mathf.Max(c.g, c.b));
        float min = Mathf.Min(c.r, Mathf.Min(c.g, c.b));
        float l = (max + min) / 2f;
        float h = 0f;
        float s = 0f;
        float d = max - min;
        if (d > 0f)
        {
            s = l > 0.5f ? d / (2f - max - min) : d / (max + min);
            if (max == c.r)
            {
                h = (c.g - c.b) / d + (c.g < c.b ? 6f : 0f);
            }
            else if (max == c.g)
            {
                h = (c.b - c.r) / d + 2f;
            }
            else
            {
                h = (c.r - c.g) / d + 4f;
            }
            h /= 6f;
        }
        return new Color(h, s, l, c.a);
    }
}
