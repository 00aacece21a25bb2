namespace GPIOWrapper.Models
{
    using GPIOWrapper.Enums;
    using GPIOWrapper.Events;
    using GPIOWrapper.Helpers;
    using GPIOWrapper.Interfaces;
    using System;
    using System.Threading;

    /// <summary>
    /// The library's entry: opens the chip SystemHelper names, polls its active port every 50 ms and raises
    /// BitChanged, on the poll thread, once for every bit whose level changed since the last read.
    /// </summary>
    public class GPIOController
    {
        private Thread pollThread;

        private volatile bool polling;

        public event EventHandler<GPIOEventArgs> BitChanged;

        /// <summary>
        /// The open chip, for writes; null until Start succeeds.
        /// </summary>
        public IGPIO GPIO { get; private set; }

        /// <summary>
        /// AutoDetect tries ITE first, then Fintek. Returns false when no chip answers.
        /// </summary>
        public bool Start()
        {
            var type = SystemHelper.GetGPIOType();
            IGPIO gpio = null;
            if (type != GPIOType.FINTEK) gpio = Open(new ITEGPIO());
            if (gpio == null && type != GPIOType.ITE) gpio = Open(new FintekGPIO());
            if (gpio == null) return false;

            GPIO = gpio;
            polling = true;
            pollThread = new Thread(Poll) { IsBackground = true, Name = "GPIO poll" };
            pollThread.Start();
            return true;
        }

        public void Stop()
        {
            polling = false;
            if (pollThread != null && pollThread != Thread.CurrentThread) pollThread.Join();
            GPIO?.Stop();
        }

        private static IGPIO Open(IGPIO gpio)
        {
            return gpio.Init() ? gpio : null;
        }

        private void Poll()
        {
            var port = GPIO.ActivePort;
            int last = GPIO.ReadPortInputValue(port);
            while (polling)
            {
                Thread.Sleep(50);
                int value = GPIO.ReadPortInputValue(port);
                int changed = value ^ last;
                last = value;
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((changed & (1 << bit)) != 0)
                        BitChanged?.Invoke(this, new GPIOEventArgs(port, (GPIOBit)bit, (GPIOBitValue)((value >> bit) & 1)));
                }
            }
        }
    }
}
