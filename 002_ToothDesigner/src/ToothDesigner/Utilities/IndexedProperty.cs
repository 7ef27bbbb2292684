/*
 * Gives indexer syntax to a pair of delegates, so a class can expose something like obj.Prop[key]
 * without a real collection. Every read and write goes straight to the supplied getter or setter,
 * and nothing is stored here.
 */
using System;

namespace ToothDesigner.Utilities
{
    public class IndexedProperty<TIndex, TValue>
    {
        private readonly Func<TIndex, TValue> _getter;
        private readonly Action<TIndex, TValue> _setter;

        public IndexedProperty(Func<TIndex, TValue> getter, Action<TIndex, TValue> setter)
        {
            _getter = getter;
            _setter = setter;
        }

        public TValue this[TIndex index]
        {
            get { return _getter(index); }
            set { _setter(index, value); }
        }
    }
}
