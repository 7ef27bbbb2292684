using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Serialization
{
    /// <summary>
    /// Output file format for vario <see cref="Groups"/> and <see cref="Configuration"/>.
    /// </summary>
    [XmlType(TypeName = "VarioPar")]
    public class VarioParametersFile
    {
        /// <summary>
        /// Default constructor where no data is initialized.
        /// </summary>
        public VarioParametersFile() { }

        /// <summary>
        /// External constructor where the data is copied from <paramref name="vario"/> selection and its <paramref name="parameters"/>.
        /// </summary>
        internal VarioParametersFile(TeethParametersSet parameters, VarioTooth vario)
        {
            // Builds one Configuration entry and one ToothParameters entry per selected tooth, in
            // the same order. The two lists correspond by position.
            Name = vario.Name;
            Groups = vario.GroupRepetitions;

            foreach (var index in vario.Teeth)
            {
                var item = new ShapeAndNumber(index);
                Configuration.Add(item);
                // The parameter set must contain the tooth's shape and index, or the lookup fails.
                ToothParameters.Add(new VarioToothParameters(parameters[index.Shape][index.Index]));
            }
        }

        /// <summary>
        /// Shapes and numbers.
        /// </summary>
        [XmlArray("UsedTeeth")]
        [XmlArrayItem("ShapeAndNumber")]
        public List<ShapeAndNumber> Configuration { get; set; } = new List<ShapeAndNumber>();

        /// <summary>
        /// Number of repetitions of single teeth group.
        /// </summary>
        public int Groups { get; set; } = 1;

        /// <summary>
        /// Set of parameters.
        /// </summary>
        [XmlArray("Ta")]
        [XmlArrayItem("RenraFenParams")]
        public List<VarioToothParameters> ToothParameters { get; set; } = new List<VarioToothParameters>();

        /// <summary>
        /// Name of the configuration.
        /// </summary>
        public string Name { get; set; }
    }
}
