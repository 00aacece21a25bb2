/*
 * Subclasses supply ReadFrame and may override Open and Close; the base class owns the capture
 * thread and the latest frame. Start opens the source, reads a first frame on the calling thread,
 * and then starts a background loop. Stop ends that loop before it calls Close. Readers always get
 * their own copies, so the stored frame can be swapped and disposed at any time.
 */
using System;
using System.Threading;
using CMP.Core.Extensions;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Windows.Interfaces;

namespace CMP.Core.Windows.Captures
{
    /// <summary>
    /// A capture that takes a new frame from its source every 100 ms on its own thread; the first frame is there when
    /// Start returns.
    /// </summary>
    public abstract class CameraCaptureBase : ICameraCapture
    {
        /// <summary>
        /// Guards frame and FramesCount between the capture thread and the readers.
        /// </summary>
        private readonly object frameSync = new object();
        /// <summary>
        /// Serialises the ReadFrame calls that come from the capture loop and from Step.
        /// </summary>
        private readonly object readSync = new object();
        private IImage frame;
        private Thread thread;
        private volatile bool running;
        private volatile bool paused;

        protected CameraCaptureBase(CMP.Core.Models.Camera.Camera camera)
        {
            Camera = camera;
        }

        protected CMP.Core.Models.Camera.Camera Camera { get; }

        public IImage Image
        {
            get
            {
                lock (frameSync)
                {
                    return frame?.Clone();
                }
            }
        }

        public IImage SmallImage
        {
            get
            {
                lock (frameSync)
                {
                    // The width is 160 with the aspect ratio kept: 640 x 480 gives 160 x 120, and
                    // very wide frames still get a height of 1.
                    return frame?.Resize(160, Math.Max(1, 160 * frame.Height / frame.Width));
                }
            }
        }

        public int FramesCount { get; private set; }

        public int BitSize => 24;

        public void Start()
        {
            Open();
            ShowFrame(1);
            running = true;
            // The thread is a background thread, so a capture left running does not keep the
            // process alive.
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            // Join waits for the loop to notice that running is false, so the loop never calls
            // ReadFrame after Close.
            thread?.Join();
            Close();
        }

        public void Play()
        {
            paused = false;
        }

        public void Pause()
        {
            paused = true;
        }

        /// <summary>
        /// Moves by frames (-1 previous, +1 next) while paused.
        /// </summary>
        public void Step(int frames)
        {
            if (paused)
                ShowFrame(frames);
        }

        protected virtual void Open()
        {
        }

        protected virtual void Close()
        {
        }

        /// <summary>
        /// The frame step frames away from the current one (null: none); the caller disposes it.
        /// </summary>
        protected abstract System.Drawing.Image ReadFrame(int step);

        private void Run()
        {
            while (running)
            {
                Thread.Sleep(100);
                // running is checked again after the sleep, so a Stop during the sleep does not
                // cause one more read.
                if (running && !paused)
                    ShowFrame(1);
            }
        }

        private void ShowFrame(int step)
        {
            lock (readSync)
            {
                using (var image = ReadFrame(step))
                {
                    // When no frame comes back, the previous frame and FramesCount are kept.
                    if (image == null)
                        return;
                    // The new image is built outside frameSync, so readers wait only for the swap.
                    var newFrame = new BitmapImage(image);
                    lock (frameSync)
                    {
                        frame?.Dispose();
                        frame = newFrame;
                        FramesCount++;
                    }
                }
            }
        }
    }
}
