using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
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

        /// <summary>
        /// Shows the form on a thread of its own whose awaits come back through a UIQueue, runs body there and closes
        /// the form; an exception on that thread is thrown here.
        /// </summary>
        public static void Show(Func<Form> newForm, Action<UIQueue> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = newForm())
                    {
                        var ui = new UIQueue();
                        SetSynchronizationContext(ui);
                        form.Show();
                        body(ui);
                        form.Close();
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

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
