using System;
using CMP.Core.Interfaces;
using CMP.Core.Windows.Interfaces;

namespace CMP.Core.Windows.Captures
{
    /// <summary>
    /// Virtual cameras: the image files of the folder Camera.Source, by name, one every 100 ms, cycling.
    /// Video_File cameras: frames of the file Camera.Source decoded by ffmpeg through a pipe, looping.
    /// </summary>
    public class ImageFolderCapture : ICameraCapture
    {
        private readonly CMP.Core.Models.Camera.Camera camera;

        public ImageFolderCapture(CMP.Core.Models.Camera.Camera camera)
        {
            this.camera = camera;
        }

        public IImage Image => throw new NotImplementedException();

        public IImage SmallImage => throw new NotImplementedException();

        public int FramesCount => throw new NotImplementedException();

        public int BitSize => 24;

        public void Start()
        {
            throw new NotImplementedException();
        }

        public void Stop()
        {
            throw new NotImplementedException();
        }

        public void Play()
        {
            throw new NotImplementedException();
        }

        public void Pause()
        {
            throw new NotImplementedException();
        }

        public void Step(int frames)
        {
            throw new NotImplementedException();
        }
    }
}
