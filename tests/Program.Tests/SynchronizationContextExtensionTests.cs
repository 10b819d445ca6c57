using System;
using System.Threading;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Tests of <see cref="SynchronizationContextExtension"/>.
    /// </summary>
    public class SynchronizationContextExtensionTests
    {
        /// <summary>
        /// Send runs the callback at once with its state and swallows what it throws.
        /// </summary>
        [Fact]
        public void SendAndExecuteSecureRunsAndSwallows()
        {
            object got = null;
            new SynchronizationContext().SendAndExecuteSecure(state =>
            {
                got = state;
                throw new InvalidOperationException();
            }, "sent");
            // The base context runs Send inline, so got is set before the call returns and the
            // throw never reaches the test.
            Assert.Equal("sent", got);
        }

        /// <summary>
        /// Post queues the callback; when run later it gets its state and what it throws is swallowed.
        /// </summary>
        [Fact]
        public void PostAndExecuteSecureRunsLaterAndSwallows()
        {
            object got = null;
            QueueContext context = new QueueContext();
            context.PostAndExecuteSecure(state =>
            {
                got = state;
                throw new InvalidOperationException();
            }, "posted");
            // QueueContext only stores what is posted, so nothing has run yet.
            Assert.Null(got);
            // Runs the wrapped callback the extension posted, so its swallowing is what keeps the
            // throw out of the test.
            context.Posted(context.State);
            Assert.Equal("posted", got);
        }

        /// <summary>
        /// Keeps what is posted so that the test runs it itself: the base class runs it on the
        /// thread pool, where the test host lets an escaping exception pass unseen.
        /// </summary>
        private class QueueContext : SynchronizationContext
        {
            public SendOrPostCallback Posted;

            public object State;

            public override void Post(SendOrPostCallback d, object state)
            {
                // Only the last post is kept; a second Post overwrites the first.
                Posted = d;
                State = state;
            }
        }
    }
}
