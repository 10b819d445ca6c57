namespace System.Windows.Threading
{
    /// <summary>
    /// A method without arguments and without return value.
    /// </summary>
    public delegate void Action();
}
