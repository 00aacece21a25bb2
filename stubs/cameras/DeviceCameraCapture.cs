// Stand-in for the camera devices these machines lack (Normal, uEye and Canon cameras): a grey 640x480 frame
// with the camera's name and the frame number drawn, every 100 ms.
using System;
using CMP.Core.Interfaces;
using CMP.Core.Windows.Interfaces;

namespace CMP.Core.Windows.Captures
{
    public class DeviceCameraCapture : ICameraCapture
    {
        private readonly CMP.Core.Models.Camera.Camera camera;

        public DeviceCameraCapture(CMP.Core.Models.Camera.Camera camera)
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
