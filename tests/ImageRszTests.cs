/*
 * Calls the ImageRsz program's private Main directly on a temporary PNG and checks whether the
 * file was rewritten.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using Xunit;

public class ImageRszTests
{
    static void RunMain(string file)
    {
        // Main is private and static, and Invoke takes the string array wrapped as the single
        // element of an object array.
        typeof(ImageRsz.Form1).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, new object[] { new[] { file } });
    }

    static string MakeImage(int width, int height)
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        using (Bitmap b = new Bitmap(width, height))
            b.Save(file, ImageFormat.Png);
        return file;
    }

    [Fact]
    public void LargeImageIsShrunkInPlaceToJpeg()
    {
        string file = MakeImage(1000, 1500);
        RunMain(file);
        using (Image img = Image.FromFile(file))
        {
            Assert.Equal(400, img.Width);
            // 1500 high shrinks by 600/1500 = 0.4, so 1000 wide becomes 400 and the aspect ratio
            // holds; the JPEG is written over the .png path.
            Assert.Equal(600, img.Height);
            Assert.Equal(ImageFormat.Jpeg.Guid, img.RawFormat.Guid);
        }
        File.Delete(file);
    }

    [Fact]
    public void ImageWithinBoundsIsLeftAlone()
    {
        string file = MakeImage(800, 600);
        byte[] before = File.ReadAllBytes(file);
        RunMain(file);
        Assert.Equal(before, File.ReadAllBytes(file));
        File.Delete(file);
    }
}
