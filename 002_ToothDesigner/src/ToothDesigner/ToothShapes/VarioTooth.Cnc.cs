using System.Collections.Generic;
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    internal partial class VarioTooth
    {
        /// <summary>
        /// Writes one program that grinds the teeth in order and repeats the group; each tooth is
        /// fed with the geometry of the tooth before it, the first with that of the last.
        /// Needs at least one tooth.
        /// </summary>
        /// <remarks>
        /// Corresponds to Gen_GenerateCnc of the older code.
        /// </remarks>
        public string GenerateCncProgram(CncLines program)
        {
            var shapes = new List<ShapeBase>();
            foreach (var ti in _teeth)
            {
                shapes.Add(CalculatedShape(ti));
            }

            var first = shapes[0];
            var previous = shapes[shapes.Count - 1];

            program.PrvniRadek(ProgramNumber, Name);
            first.CncZacatek(program);
            // The group is repeated, so the count of the first tooth is replaced.
            program.PridejRadek("R1={0}", GroupRepetitions - 1);
            program.ZacatekCyklu();
            program.SpusteniVretena(first.Parameters);
            program.SpusteniChlazeni(first.Parameters);

            foreach (var shape in shapes)
            {
                program.PodejZub(previous, previous.Parameters, previous.ToolTrajectoryStart, previous.ToothZMin.X);
                shape.GenerateCncTooth(program, new Point2D(0, 0));
                previous = shape;
            }

            previous.GenerateCncEnd(program);
            return program.GetCncCode();
        }
    }
}
