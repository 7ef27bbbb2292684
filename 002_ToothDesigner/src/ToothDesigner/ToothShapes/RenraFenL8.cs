/*
 * Grinds the L8 tooth: the path runs from ToolTrajectoryStart through PointsC[1] to [9], using
 * BplFeed on the face lines and BplFeedR times BplFeed on the arcs and closing lines, e.g. 200 and
 * 0.5 give 100. Arc radii are those of the tool centre: Radius1 and Radius2 less the grinding
 * radii for G3, Radius3 plus PolomerBrusu2 for G2.
 */
namespace ToothDesigner.ToothShapes
{
    using CncView.Geometry;

    public partial class RenraFenL8 : RenraFen
    {
        private Point2D _bodyC22;

        private Point2D _bodyN22;

        private Point2D _pp;

        private Point2D _pr;

        private Point2D _ss;

        public RenraFenL8()
            : base(Shape.MivatixL8, "Tooth L8")
        {
        }

        public override void CncGenerateToolTrajectory(CncLines program)
        {
            program.ZxLineG0(this.ToolTrajectoryStart);

            this.FeedAct = this.Parameters.BplFeed;
            program.ZxLineG1(this.PointsC[1], this.FeedAct);
            program.ZxLineG1(this.PointsC[2], this.FeedAct);

            this.FeedAct = this.Parameters.BplFeedR * this.Parameters.BplFeed;
            // The arc to _bodyC22 is emitted only when DelkaCela is non-zero, and its radius
            // argument is 0.0.
            if (this.Parameters.DelkaCela != 0)
            {
                this.CncZxCircG3(program, this._bodyC22, 0.0);
            }

            this.CncZxCircG3(program, this.PointsC[3], this.Parameters.Radius1 - this.Parameters.PolomerBrusu);
            program.ZxLineG1(this.PointsC[4], this.FeedAct);
            this.CncZxCircG3(program, this.PointsC[5], this.Parameters.Radius2 - this.Parameters.PolomerBrusu2);
            program.ZxLineG1(this.PointsC[6], this.FeedAct);
            this.CncZxCircG2(program, this.PointsC[7], this.Parameters.Radius3 + this.Parameters.PolomerBrusu2);

            this.FeedAct = this.Parameters.BplFeed;
            program.ZxLineG1(this.PointsC[8], this.FeedAct);

            this.FeedAct = this.Parameters.BplFeedR * this.Parameters.BplFeed;
            program.ZxLineG1(this.PointsC[9], this.FeedAct);
        }

        /// <summary>
        /// One pitch along angle 0 from the tooth start, so the next tooth begins where this one
        /// ends.
        /// </summary>
        public override Point2D EndPoint()
            => Point2D.Move(ref this.PointsN[1], 0, this.Parameters.Roztec);

        /// <summary>
        /// Scales pitch, depth, lengths and radii by k; angles, feeds and grinding radii stay
        /// unchanged.
        /// </summary>
        public override void Magnify(double k)
        {
            this.Parameters.Roztec *= k;
            this.Parameters.Hloubka *= k;
            this.Parameters.DelkaCela *= k;
            this.Parameters.Radius1 *= k;
            this.Parameters.DelkaDna *= k;
            this.Parameters.Radius2 *= k;
            this.Parameters.Radius3 *= k;
            this.Parameters.DelkaTylu *= k;
        }

        public override Point2D StartPoint()
            => this.PointsN[1];
    }
}
