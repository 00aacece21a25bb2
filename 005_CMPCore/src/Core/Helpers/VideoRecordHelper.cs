using System;
using System.Drawing;
using CMP.Core.Interfaces;

namespace CMP.Core.Helpers
{
    /// <summary>
    /// Records frames to a video file through ffmpeg reading raw frames of the start size from a pipe.
    /// </summary>
    public static class VideoRecordHelper
    {
        public static bool IsRecord { get; private set; }

        public static bool TryAddFrame(IImage frame)
        {
            throw new NotImplementedException();
        }

        public static void Start(string fileName, Size frameSize)
        {
            throw new NotImplementedException();
        }

        public static void Stop()
        {
            throw new NotImplementedException();
        }
    }
}
