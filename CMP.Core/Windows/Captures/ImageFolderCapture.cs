using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using CMP.Core.Enums;

namespace CMP.Core.Windows.Captures
{
    /// <summary>
    /// Virtual cameras: the image files of the folder Camera.Source, by name, one every 100 ms, cycling.
    /// Video_File cameras: frames of the file Camera.Source decoded by ffmpeg through a pipe, looping.
    /// </summary>
    public class ImageFolderCapture : CameraCaptureBase
    {
        private static readonly string[] imageExtensions = { ".bmp", ".jpg", ".jpeg", ".png", ".gif", ".tif", ".tiff" };
        private string[] files;
        private Process ffmpeg;
        /// <summary>
        /// The current file, or the current frame of the video since the decoder started.
        /// </summary>
        private int index = -1;

        public ImageFolderCapture(CMP.Core.Models.Camera.Camera camera) : base(camera)
        {
        }

        protected override void Open()
        {
            if (Camera.CameraType == CameraType.Virtual)
                files = Directory.GetFiles(Camera.Source).Where(x => imageExtensions.Contains(Path.GetExtension(x).ToLower())).OrderBy(x => x).ToArray();
        }

        protected override void Close()
        {
            StopDecoder();
        }

        protected override Image ReadFrame(int step)
        {
            if (Camera.CameraType != CameraType.Virtual)
                return ReadVideoFrame(step);
            if (files.Length == 0)
                return null;
            index = ((index + step) % files.Length + files.Length) % files.Length;
            return System.Drawing.Image.FromFile(files[index]);
        }

        /// <summary>
        /// A step back restarts the decoder and reads up to the wanted frame; the end of the file starts it again.
        /// </summary>
        private Image ReadVideoFrame(int step)
        {
            var target = index + step;
            if (ffmpeg == null || target <= index)
            {
                StartDecoder();
                target = Math.Max(0, target);
            }
            Image image = null;
            while (index < target)
            {
                image?.Dispose();
                image = ReadBitmap();
                if (image == null)
                {
                    if (index < 0)
                        return null;
                    StartDecoder();
                    target = 0;
                    continue;
                }
                index++;
            }
            return image;
        }

        private void StartDecoder()
        {
            StopDecoder();
            ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", $"-v error -nostdin -i \"{Camera.Source}\" -f image2pipe -c:v bmp -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            });
            index = -1;
        }

        private void StopDecoder()
        {
            if (ffmpeg == null)
                return;
            if (!ffmpeg.HasExited)
                ffmpeg.Kill();
            ffmpeg.Dispose();
            ffmpeg = null;
        }

        /// <summary>
        /// The next BMP of ffmpeg's output (its file size is at byte 2 of the header); null at the end.
        /// </summary>
        private Image ReadBitmap()
        {
            var stream = ffmpeg.StandardOutput.BaseStream;
            var header = new byte[14];
            if (!ReadBytes(stream, header, 0, header.Length))
                return null;
            var data = new byte[BitConverter.ToInt32(header, 2)];
            Array.Copy(header, data, header.Length);
            if (!ReadBytes(stream, data, header.Length, data.Length - header.Length))
                return null;
            return new Bitmap(new MemoryStream(data));
        }

        private static bool ReadBytes(Stream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                var read = stream.Read(buffer, offset, count);
                if (read == 0)
                    return false;
                offset += read;
                count -= read;
            }
            return true;
        }
    }
}
