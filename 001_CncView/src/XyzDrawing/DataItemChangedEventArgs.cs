/*
 * Event data holding the Index of a changed item; the parameterless constructor sets Index to -1.
 */
using System;

namespace CncView.XyzDrawing
{
    public class DataItemChangedEventArgs : EventArgs
    {
        public DataItemChangedEventArgs( int index )
        {
            Index = index;
        }

        public DataItemChangedEventArgs()
        {
            Index = -1;
        }

        public int Index { get; }
    }
}
