/*
 * Demonstrates the array and threading extensions in order: prints slices and a trim of one array,
 * queues two dispatcher delegates and pumps the queue, then sends and posts callbacks through a
 * plain synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;

namespace Example
{
    /// <summary>
    /// Shows the extension methods in use.
    /// </summary>
    public static class Example
    {
        /// <summary>
        /// Slices and trims an array, queues two delegates on the dispatcher and
        /// sends and posts a callback through a synchronization context.
        /// </summary>
        public static void Main()
        {
            int[] numbers = { 1, 2, 3, 4, 5 };
            Console.WriteLine("Slice(1, 3): " + string.Join(", ", numbers.Slice(1, 3)));
            // A negative end counts back from the array's end, so the tests expect 2, 3, 4.
            Console.WriteLine("Slice(1, -1): " + string.Join(", ", numbers.Slice(1, -1)));
            Console.WriteLine("Trim(4): " + string.Join(", ", numbers.Trim(4)));

            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvokeWithSecure(DispatcherPriority.Normal,
                new Action<object>(arg => Console.WriteLine("Dispatcher ran with " + arg)), "an argument");
            // This delegate throws, and the secure call is expected to swallow it.
            dispatcher.BeginInvokeWithSecure(DispatcherPriority.Normal,
                new System.Action(() => { throw new InvalidOperationException("swallowed"); }));
            DispatcherFrame frame = new DispatcherFrame();
            // Background runs below Normal, so this callback stops the frame only after both
            // delegates above have run.
            dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }), frame);
            Dispatcher.PushFrame(frame);
            Console.WriteLine("Dispatcher queue drained; the throwing delegate was swallowed");

            SynchronizationContext context = new SynchronizationContext();
            context.SendAndExecuteSecure(state => Console.WriteLine("Sent: " + state), "now");
            using (ManualResetEvent posted = new ManualResetEvent(false))
            {
                context.PostAndExecuteSecure(state =>
                {
                    Console.WriteLine("Posted: " + state);
                    posted.Set();
                }, "later");
                // Post hands the callback to the thread pool, so wait for it before the event is
                // disposed.
                posted.WaitOne();
            }
        }
    }
}
