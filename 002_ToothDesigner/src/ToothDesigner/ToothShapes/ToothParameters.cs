/*
 * Holds the parameters of one tooth in a shape's parameter set. It takes its shape, metadata
 * provider and register map from the parent set, and enables a parameter only when the base class
 * and the parent's provider both allow it.
 */
using System.Collections.Generic;
using ToothDesigner.Machines;
using ToothDesigner.Properties;

namespace ToothDesigner.ToothShapes {
    internal class ToothParameters : ToothParametersBase {
        /// <summary>
        /// Falls back to the same template name the constructor assigns when ProgramName has been
        /// cleared.
        /// </summary>
        public string DisplayName => !string.IsNullOrEmpty(ProgramName) ? ProgramName : string.Format(Resources.ToothNameTemplate, (int)Shape, Index);

        public IEnumerable<ToothParameter> Fields => ToothParametersBase.Parameters;

        public int Index { get; }

        public IParameterMetaProvider MetaProvider => Parent.MetaProvider;

        public ShapeParametersSet Parent { get; }

        public ShapeType Shape => Parent.Shape;

        public ToothParameters (ShapeParametersSet parent, int index) {
            ProgramName = string.Format(Resources.ToothNameTemplate, (int)parent.Shape, index);
            Index = index;
            Parent = parent;
        }

        /// <summary>
        /// Returns -1 when the register map has no entry for the parameter.
        /// </summary>
        public int GetAppIndex (ToothParameter parameter) => Parent.MetaProvider.RegisterMap.TryGetValue(parameter, out int value) ? value : -1;

        protected override bool IsEnabled (ToothParameter parameter) => base.IsEnabled(parameter) && MetaProvider.IsParameterAllowed(parameter);
    }
}
