using System;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Placeholder shape L0: every point stays at the origin, with no outline and no tool path.
    /// Magnify does nothing for it.
    /// </summary>
    internal class ShapeL0 : ShapeBase
    {
        public ShapeL0(IToothParameters parameters)
            : base(ShapeType.Shape0, parameters)
        {
        }

        public override void CalculateToothPoints()
        {
            StartPoints();
            FinishPoints();
        }

        public override void Magnify(double k)
        {
        }

        protected override void Outline(Action<PathMove, int, double> move)
        {
        }

        protected override void ToolPath(Action<PathMove, int, double> move)
        {
        }
    }
}
