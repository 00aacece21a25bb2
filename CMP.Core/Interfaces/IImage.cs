using System;
using System.Drawing;

namespace CMP.Core.Interfaces
{
    /// <summary>
    /// A 24-bit image. SystemImage and Clone return copies that the caller disposes.
    /// </summary>
    public interface IImage : IDisposable
    {
        bool IsEmpty { get; }
        int Width { get; }
        int Height { get; }
        Size Size { get; }
        Image SystemImage { get; }
        IImage Clone();
    }
}
