/*
 * Base for one tooth shape's fixed block of Count (10) entries. Each derived constructor adds its
 * entries to Teeth, keyed by index.
 */
using System;
using System.Collections.Generic;
using ToothDesigner.Machines;

namespace ToothDesigner.ToothShapes
{
    internal abstract class ShapeParametersSet
    {
        protected ShapeParametersSet(TeethParametersSet parent)
        {
            Parent = parent;
            Teeth = new Dictionary<int, ToothParameters>(Count);
        }

        public int Count => 10;

        public ToothParameters this[int index]
        {
            get
            {
                // The range is checked first. An in-range slot that was never added still throws
                // KeyNotFoundException.
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException(nameof(index));
                return Teeth[index];
            }
        }

        public abstract ShapeType Shape { get; }

        /// <summary>
        /// Read through Parent on every access, so a provider later set on TeethParametersSet is
        /// seen at once.
        /// </summary>
        public IParameterMetaProvider MetaProvider => Parent.MetaProvider;

        private TeethParametersSet Parent { get; }
        protected Dictionary<int, ToothParameters> Teeth { get; }
    }
}
