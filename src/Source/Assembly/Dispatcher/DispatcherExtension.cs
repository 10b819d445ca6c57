namespace System.Windows.Threading
{

    /// <summary>
    /// Provides a extension of Invoke methods.
    /// </summary>
    public static class DispatcherExtension
    {
        /// <summary>
        /// Begin to invoke a specified action with secure access
        /// </summary>
        /// <param name="dispatcher">Current dispatcher</param>
        /// <param name="action">An action</param>
        /// <param name="arg">An argument</param>
        /// <typeparam name="T">Type of target argument</typeparam>
        /// <returns>A dispatching operation</returns>
        /// <remarks>
        /// This extension something similar with DispatcherObject.Invoke,
        /// except this extension has secure access.
        /// </remarks>
        public static DispatcherOperation BegtinInvokeWithSecure<T>(
            this Dispatcher dispatcher,
            Action<T> action,
            T arg)
        {
            // The queued lambda ignores its parameter and calls action with the captured arg. Any
            // exception from action ends in the empty catch, so the operation completes without
            // raising one.
            return dispatcher.BeginInvoke(new Action<T>((T obj) =>
                {
                    try
                    {
                        action.Invoke(arg);
                    }
                    catch (Exception)
                    {
                    }
                }), arg);
        }

        /// <summary>
        /// An extension method to executing a method with secure access.
        /// </summary>
        /// <param name="dispather">Dispatcher object</param>
        /// <param name="method">A specified method</param>
        /// <param name="args">Argument of the specified method</param>
        /// <returns>A dispatching operation</returns>
        public static DispatcherOperation BeginInvokeWithSecure(
            this Dispatcher dispather,
            Delegate method,
            params object[] args)
        {
            // The cast makes the whole array a single argument; without it BeginInvoke's params
            // would spread it. The cast back below spreads it over method's parameters: { 1, "a" }
            // calls method(1, "a").
            return dispather.BeginInvoke(new Action<object>((object obj) =>
            {
                try
                {
                    // DynamicInvoke wraps what method throws in TargetInvocationException, and
                    // throws for a wrong argument count or type; the catch swallows both.
                    method.DynamicInvoke((object[])obj); // Secure access
                }
                catch (Exception)
                {
                }
            }), (object)args);
        }

        /// <summary>
        /// An extension method to executing a method with secure access.
        /// </summary>
        /// <param name="dispather">Dispatcher object</param>
        /// <param name="priority">Dispatcher priority</param>
        /// <param name="method">A specified method</param>
        /// <returns>A dispatching operation</returns>
        public static DispatcherOperation BeginInvokeWithSecure(
            this Dispatcher dispather, 
            DispatcherPriority priority,
            Delegate method)
        {
            // method must take no parameters; otherwise DynamicInvoke throws, and that is
            // swallowed too, so method silently never runs.
            return dispather.BeginInvoke(priority, new Action(
                () =>
                {
                    try
                    {
                        method.DynamicInvoke (); // Secure access
                    }
                    catch (Exception)
                    {
                    }
                })
            );
        }

        /// <summary>
        /// An extension method to executing a method with secure access.
        /// </summary>
        /// <param name="dispather">Dispatcher object</param>
        /// <param name="method">A delegate contains required method</param>
        /// <param name="priority">Dispatcher priority</param>
        /// <param name="args">Arguments that will be passed</param>
        /// <returns>A dispatching operation</returns>
        public static DispatcherOperation BeginInvokeWithSecure(this Dispatcher dispather,
            Delegate method,
            DispatcherPriority priority,
            params object[] args)
        {
            // As above, the array is passed as one object and spread again by the cast in the
            // lambda.
            return dispather.BeginInvoke(new Action<object>((object obj) =>
                {
                    try
                    {
                        method.DynamicInvoke ((object[])obj); // Secure access
                    }
                    catch (Exception)
                    {
                    }
                })
                , priority, (object)args);
        }

        /// <summary>
        /// An extension method to executing a method with secure access.
        /// </summary>
        /// <param name="dispather">Dispatcher object</param>
        /// <param name="method">A specified method</param>
        /// <param name="priority">Dispatcher priority</param>
        /// <param name="arg">Argument that will be passed</param>
        /// <returns>A dispatching operation</returns>
        public static DispatcherOperation BeginInvokeWithSecure(
            this Dispatcher dispather,
            DispatcherPriority priority,
            Delegate method,
            object arg)
        {
            // arg reaches the lambda as obj and is passed to method as its only argument,
            // including when it is null.
            return dispather.BeginInvoke(
                priority,
                new Action<object>((object obj) =>
                {
                    try
                    {
                        method.DynamicInvoke(obj); // Secure access
                    }
                    catch (Exception)
                    {
                    }
                })
                , arg);
        }
    }
}
