namespace System.Threading
{
    /// <summary>
    /// Provides an extension method for synchronization context.
    /// </summary>
    public static class SynchronizationContextExtension
    {
        /// <summary>
        /// An extension method for post and execute a specified method (with secured)
        /// </summary>
        /// <param name="context">Synchronizaiton context</param>
        /// <param name="d">Delegate</param>
        /// <param name="state">Method argument</param>
        public static void PostAndExecuteSecure(this SynchronizationContext context, SendOrPostCallback d, object state)
        {
            // Post queues the callback; any exception thrown by d is caught and discarded, so it
            // never reaches the context that runs it.
            context.Post(new SendOrPostCallback((object obj) => 
            {
                try
                {
                    d.Invoke(obj);
                }
                catch (Exception)
                {
                }
            }), state);
        }

        /// <summary>
        /// An extension method for send and execute a specified method (with secured)
        /// </summary>
        /// <param name="context">Synchronizaiton context</param>
        /// <param name="d">Delegate</param>
        /// <param name="state">Method argument</param>
        public static void SendAndExecuteSecure(this SynchronizationContext context, SendOrPostCallback d, object state)
        {
            // Send runs the callback and waits for it; an exception from d is discarded, so the
            // caller cannot tell whether d finished.
            context.Send(new SendOrPostCallback((object obj) =>
            {
                try
                {
                    d.Invoke(obj);
                }
                catch (Exception)
                {
                }
            }), state);
        }
    }
}
