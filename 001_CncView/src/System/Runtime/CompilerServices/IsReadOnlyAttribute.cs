namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Polyfill for the compiler to mark read-only types and members
    /// </summary>
    sealed class IsReadOnlyAttribute : Attribute
    {
    }
}
