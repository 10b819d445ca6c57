namespace System.Collections.Generic
{
    /// <summary>
    /// Provides an extension method for .NET arrays. 
    /// </summary>
    /// <remarks>
    /// A .NET Array class has significant lack of functionality in which built-in, 
    /// so that is why this extension have to be implemented.
    /// </remarks>
    public static class ArrayExtensions
    {
        /// <summary>
        /// Slice an array. 
        /// It used to get some portions of an array.
        /// </summary>
        /// <typeparam name="T">Type of the item that contained in an array</typeparam>
        /// <param name="source">An array which will be processed</param>
        /// <param name="start">Start index</param>
        /// <param name="end">End index.
        /// If the end is minus value, it will be treated as last n element from the specified array.
        /// </param>
        /// <returns>A new instances contains slices of an array</returns>
        public static T[] Slice<T>(this T[] source, int start, int end)
        {
            // A negative end counts back from the length: with 10 items, end -2 becomes 8.
            if (end < 0)
            {
                end = source.Length + end;
            }
            // len is taken before clamping, so the result has end - start slots; a negative len
            // makes the allocation throw.
            int len = end - start;

            // Create a new array
            T[] res = new T[len];

            // Clamping limits only the copy: with 5 items, start 3 and end 7, the result has 4
            // slots but only 2 are copied, leaving 2 defaults.
            if (len > source.Length - start)
            {
                len = source.Length - start;
            }
            // Copy the specified portion into the new array
            for (int i = 0; i < len; i++)
            {
                res[i] = source[i + start];
            }

            return res; // Return the new array
        }

        /// <summary>
        /// Cut an array at the first item that matches the specified one.
        /// </summary>
        /// <typeparam name="T">Type of the item that contained in an array</typeparam>
        /// <param name="source">An array which will be processed</param>
        /// <param name="what">Item at which the array is cut</param>
        /// <returns>A new array with the items before the first matched item</returns>
        public static T[] Trim<T>(this T[] source, T what)
        {
            int len = 0;
            foreach (T item in source)
            {
                if (item.Equals(what))
                {
                    break;
                }
                len += 1;
            }
            // If no item matches, len equals source.Length and the whole array is copied.
            T[] buffer = new T[len];
            Array.Copy(source, buffer, len);
            return buffer;
        }
    }
}
