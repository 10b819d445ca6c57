namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks a method as an extension method.
    /// </summary>
    public class ExtensionAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of the attribute.
        /// </summary>
        public ExtensionAttribute()
        {
        }
    }
}
