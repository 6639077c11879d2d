using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SelsaVex
{
    /// <summary>
    /// One camera frame from a snap request. The pixels are copied out of the native record, which
    /// lives only as long as the callback.
    /// </summary>
    public class VelnonorImage
    {
        private Cameras camera;
        private int width;
        private int height;
        private byte[] pixels;

        unsafe internal VelnonorImage(Velnonor3DImagerSdk.VelnonorImage* img)
        {
            camera = (Cameras)img->Camera;
            width = img->Width;
            height = img->Height;
            pixels = new byte[width * height];
            Marshal.Copy((System.IntPtr)img->Pixels, pixels, 0, pixels.Length);
        }

        public Cameras GetCameraID()
        {
            return camera;
        }

        /// <summary>
        /// A new grey bitmap of the frame; the caller disposes it. With targets true the frame's
        /// targets would be marked, but the frames SelsaVex receives carry no target list, so both
        /// values give the plain frame.
        /// </summary>
        public Bitmap GetBitmap(bool targets)
        {
            var bitmap = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = bitmap.Palette;
            for (int i = 0; i < 256; i++)
            {
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            bitmap.Palette = palette;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }
    }

    /// <summary>
    /// What BeginCompensation sends: the dot-plate file on the imager to compensate against and the
    /// focal length (mm) of the camera lenses, 0 when the screen does not ask for one.
    /// </summary>
    public class VelnonorCompensationParameters
    {
        public string DotPlateFilename;
        public int CameraFocalLength;
    }

    /// <summary>
    /// A point cloud from the imager. It keeps the native record it came with, as Point and Points
    /// keep theirs.
    /// </summary>
    public class VelnonorPointCloud
    {
        unsafe internal Velnonor3DImagerSdk.VelnonorPointCloud* pc;

        unsafe internal VelnonorPointCloud(Velnonor3DImagerSdk.VelnonorPointCloud* p)
        {
            pc = p;
        }
    }

    /// <summary>
    /// The optional rotary stage that GetRotaryStage hands out. No part calls any of its
    /// operations, so none are written here.
    /// </summary>
    public class RotaryStage
    {
    }
}
