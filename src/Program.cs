/*
 * Runs one color rule over two copies of a loaded image, once through Replacer and once through
 * VektorRecogniser, and saves each result as a JPEG.
 */
using System;
using PixelReplacer;
using System.Drawing;

namespace ReplacerTest
{
    class Program
    {
        static void Main(string[] args)
        {
            Replacer r = new Replacer();
            VektorRecogniser v = new VektorRecogniser();

            PixelRule pr = new PixelRule();
            Bitmap b = (Bitmap)System.Drawing.Image.FromFile("android_apps.jpeg");

            pr.Name = "Android Green";
            pr.A = new PixelRange(0, 256);
            pr.R = new PixelRange(50, 150);
            pr.G = new PixelRange(100, 200);
            pr.B = new PixelRange(0, 60);
            pr.AdaptColors = true;
            pr.AdaptValue = 100;
            pr.NewColor = Color.FromArgb(255, 0, 0);

            // The same rule object is shared by both processors, so a later change to pr affects
            // both.
            v.Rules.Add(pr);
            v.RealColor = true;
            r.Rules.Add(pr);
            // Each processor gets its own clone, so changes made by one do not touch the pixels
            // the other reads.
            r.Picture = (Bitmap)b.Clone();
            v.Picture = (Bitmap)b.Clone();

            Console.Write("recognize...");
            r.Recognize();
            Console.WriteLine("ok!");
            Console.Write("vector...");
            v.Recognize();
            Console.WriteLine("finished!");
            // Saving comes after both Recognize calls, so the files hold the processed images.
            v.Overlay.Save("overlay.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            r.Picture.Save("result.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
        }
    }
}
