/*
 * Event data with one flag that tells handlers whether a sanity check found an error.
 */
using System;

namespace ToothDesigner.Utilities
{
    internal class SanityCheckedEventArgs : EventArgs
    {
        public SanityCheckedEventArgs(bool hasError)
        {
            HasError = hasError;
        }

        public bool HasError { get; }
    }
}
