using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using CMP.Core.Interfaces;

namespace CMP.Core.Helpers
{
    /// <summary>
    /// Records frames to a video file through ffmpeg reading raw frames of the start size from a pipe.
    /// </summary>
    public static class VideoRecordHelper
    {
        private static Process ffmpeg;
        private static Size size;

        public static bool IsRecord { get; private set; }

        /// <summary>
        /// Writes the frame when recording and it has the start size.
        /// </summary>
        public static bool TryAddFrame(IImage frame)
        {
            if (!IsRecord || frame == null || frame.Size != size)
                return false;
            try
            {
                using (var image = (Bitmap)frame.SystemImage)
                {
                    var data = image.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    var bytes = new byte[data.Stride * size.Height];
                    Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                    image.UnlockBits(data);
                    var stream = ffmpeg.StandardInput.BaseStream;
                    for (int y = 0; y < size.Height; y++)
                        stream.Write(bytes, y * data.Stride, size.Width * 3);
                }
                return true;
            }
            catch (Exception ex)
            {
                DebugLogHelper.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Starts ffmpeg writing fileName (20 frames a second, the timer rate of the live view); if it cannot
        /// start, IsRecord stays false and the error is logged.
        /// </summary>
        public static void Start(string fileName, Size frameSize)
        {
            Stop();
            try
            {
                ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                    $"-y -v error -f rawvideo -pix_fmt bgr24 -s {frameSize.Width}x{frameSize.Height} -r 20 -i - " +
                    $"-vf scale=trunc(iw/2)*2:trunc(ih/2)*2 -pix_fmt yuv420p \"{fileName}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    CreateNoWindow = true
                });
                size = frameSize;
                IsRecord = true;
            }
            catch (Exception ex)
            {
                DebugLogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Closes the pipe and waits for ffmpeg to finish the file.
        /// </summary>
        public static void Stop()
        {
            IsRecord = false;
            if (ffmpeg == null)
                return;
            ffmpeg.StandardInput.Close();
            ffmpeg.WaitForExit();
            ffmpeg.Dispose();
            ffmpeg = null;
        }
    }
}
