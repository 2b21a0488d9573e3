/*
 * Recolors or outlines a bitmap by scanning every pixel row by row and applying the first rule, in
 * list order, whose four ARGB ranges all match it. Replacer rewrites matched pixels in place,
 * while VektorRecogniser leaves the picture untouched and paints only the edge pixels of each
 * matched region onto a fresh overlay.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PixelReplacer
{
    public class PixelRange
    {
        public int Min;
        public int Max;

        public PixelRange(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public bool Contains(int value)
        {
            // The range is half-open, so Max itself is excluded and covering channel value 255
            // needs Max of 256.
            return value >= Min && value < Max;
        }
    }

    public class PixelRule
    {
        public string Name;
        public PixelRange A;
        public PixelRange R;
        public PixelRange G;
        public PixelRange B;
        public bool AdaptColors;
        public int AdaptValue;
        public Color NewColor;

        public bool Matches(Color c)
        {
            return A.Contains(c.A) && R.Contains(c.R) && G.Contains(c.G) && B.Contains(c.B);
        }

        public Color ColorFor(Color c)
        {
            // Scales a channel by the pixel's integer average brightness over AdaptValue, capped
            // at 255; for example, average 128, AdaptValue 255 and channel 200 give 25600/255 =
            // 100.
            Func<int, int> shade = v => Math.Min(255, v * ((c.R + c.G + c.B) / 3) / AdaptValue);
            // Alpha comes from NewColor unscaled.
            return AdaptColors ? Color.FromArgb(NewColor.A, shade(NewColor.R), shade(NewColor.G), shade(NewColor.B)) : NewColor;
        }
    }

    public class Replacer
    {
        public List<PixelRule> Rules = new List<PixelRule>();
        public Bitmap Picture;

        public virtual void Recognize()
        {
            for (int y = 0; y < Picture.Height; y++)
            {
                for (int x = 0; x < Picture.Width; x++)
                {
                    Color c = Picture.GetPixel(x, y);
                    // Find returns the first matching rule, so earlier rules take priority, and
                    // pixels that match no rule are left unchanged.
                    PixelRule rule = Rules.Find(p => p.Matches(c));
                    if (rule != null)
                    {
                        Found(x, y, c, rule);
                    }
                }
            }
        }

        protected virtual void Found(int x, int y, Color c, PixelRule rule)
        {
            Picture.SetPixel(x, y, rule.ColorFor(c));
        }
    }

    public class VektorRecogniser : Replacer
    {
        public bool RealColor;
        public Bitmap Overlay;

        public override void Recognize()
        {
            // This must exist before the scan because Found writes into it, and each run replaces
            // any earlier overlay.
            Overlay = new Bitmap(Picture.Width, Picture.Height);
            base.Recognize();
        }

        protected override void Found(int x, int y, Color c, PixelRule rule)
        {
            // A pixel is an edge if any of its four direct neighbours lies off the image or fails
            // this rule; Picture is never modified here, so neighbours keep their original colors.
            if (Outside(x - 1, y, rule) || Outside(x + 1, y, rule) || Outside(x, y - 1, rule) || Outside(x, y + 1, rule))
            {
                Overlay.SetPixel(x, y, RealColor ? c : rule.NewColor);
            }
        }

        private bool Outside(int x, int y, PixelRule rule)
        {
            return x < 0 || y < 0 || x >= Picture.Width || y >= Picture.Height || !rule.Matches(Picture.GetPixel(x, y));
        }
    }
}
