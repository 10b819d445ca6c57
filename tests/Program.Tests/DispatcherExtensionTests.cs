using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Tests of <see cref="DispatcherExtension"/> on the real dispatcher of the thread that runs each test.
    /// </summary>
    public class DispatcherExtensionTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this list starts empty every time.
        /// </summary>
        private readonly List<object> ran = new List<object>();

        /// <summary>
        /// The method queued at a priority runs when the queue is processed.
        /// </summary>
        [Fact]
        public void BeginInvokeWithSecureRunsTheMethod()
        {
            Dispatcher.CurrentDispatcher.BeginInvokeWithSecure(DispatcherPriority.Normal, new System.Action(() => ran.Add("run")));
            Drain();
            Assert.Equal(new object[] { "run" }, ran);
        }

        /// <summary>
        /// The argument is handed on to the queued method.
        /// </summary>
        [Fact]
        public void BeginInvokeWithSecureHandsOnTheArgument()
        {
            Dispatcher.CurrentDispatcher.BeginInvokeWithSecure(DispatcherPriority.Normal, new Action<object>(ran.Add), 42);
            Drain();
            Assert.Equal(new object[] { 42 }, ran);
        }

        /// <summary>
        /// What a queued method throws is swallowed, and the methods after it still run.
        /// </summary>
        [Fact]
        public void BeginInvokeWithSecureSwallowsWhatTheMethodThrows()
        {
            Dispatcher.CurrentDispatcher.BeginInvokeWithSecure(DispatcherPriority.Normal, new System.Action(() => { throw new InvalidOperationException(); }));
            // Goes through the priority-and-argument overload, where the one above uses the
            // no-argument one.
            Dispatcher.CurrentDispatcher.BeginInvokeWithSecure(DispatcherPriority.Normal, new Action<object>(arg => { throw new InvalidOperationException(); }), 1);
            Dispatcher.CurrentDispatcher.BeginInvokeWithSecure(DispatcherPriority.Normal, new System.Action(() => ran.Add("after")));
            Drain();
            // The two throwing delegates add nothing; seeing "after" shows their exceptions
            // stopped inside the extension.
            Assert.Equal(new object[] { "after" }, ran);
        }

        private void Drain()
        {
            DispatcherFrame frame = new DispatcherFrame();
            // Background runs after every Normal item already queued, so the frame ends only once
            // those have run.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }), frame);
            // Nothing queued runs until this call pumps the queue.
            Dispatcher.PushFrame(frame);
        }
    }
}
