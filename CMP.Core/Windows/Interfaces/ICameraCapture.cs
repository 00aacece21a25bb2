using CMP.Core.Interfaces;

namespace CMP.Core.Windows.Interfaces
{
    /// <summary>
    /// A started capture of one camera. Image and SmallImage return new copies that the caller disposes
    /// (null before the first frame).
    /// </summary>
    public interface ICameraCapture
    {
        IImage Image { get; }
        IImage SmallImage { get; }
        int FramesCount { get; }
        int BitSize { get; }
        void Start();
        void Stop();
        void Play();
        void Pause();
        /// <summary>
        /// Moves by frames (-1 previous, +1 next) while paused.
        /// </summary>
        void Step(int frames);
    }
}
