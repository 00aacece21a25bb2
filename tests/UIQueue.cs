using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Mono's WindowsFormsSynchronizationContext posts to the thread that used WinForms first in the process, so a
    /// form's awaits come back through this queue instead, run by WaitFor on the form's own thread.
    /// </summary>
    public class UIQueue : SynchronizationContext
    {
        private readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();

        public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));

        public void WaitFor(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                while (posted.TryDequeue(out var action)) action();
                Thread.Sleep(10);
            }
        }
    }
}
