/*
 * XML-serializable holder for tooth parameter values. CloneFrom and CopyTo move only per-parameter
 * values, not Enabled flags or the plain auto-properties.
 */
using System.Xml.Serialization;

namespace ToothDesigner.ToothShapes
{
    [XmlType(TypeName = "RenraFenParams")]
    public class VarioToothParameters : ToothParametersBase
    {
        public VarioToothParameters()
        {
        }

        public VarioToothParameters(ToothParametersBase source) => CloneFrom(source);

        internal void CopyTo(ToothParameters parameters) => parameters.CloneFrom(this);
    }
}
