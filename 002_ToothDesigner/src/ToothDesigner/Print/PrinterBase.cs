/*
 * Lays out printed report pages with GDI+: a centred title, a header block with the program
 * number, description and creation time, section headings, and a framed two-column table of
 * enabled tooth parameters, and it also paints the visible XYZ parts and finds their combined
 * bounds. The layout methods share the vertical cursor Y: each one draws at Y and then moves it
 * down, so callers invoke them in top-to-bottom order. Before that, a subclass must set G,
 * DocWidth, LeftColumn, RightColumn and ColumnWidth. Spacing is given in millimetres and converted
 * by HInch. ParamTable and SectionHeader accept a dry run that only moves Y, so a caller can
 * measure height without drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using CncView.Geometry;
using CncView.XyzDrawing;
using CncView.XyzDrawing.Elements;
using ToothDesigner.Properties;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Print
{
    internal class PrinterBase : IDisposable
    {
        private readonly string _description;

        protected PrinterBase(Font baseFont, string description)
        {
            _description = description;
            if (baseFont != null)
            {
                // The title is 1.3 times the base size, so a 10 pt base font gives a 13 pt bold
                // title.
                TitleFont = new Font(baseFont.Name, baseFont.Size * 1.3f, FontStyle.Bold);
                HeadingFont = new Font(baseFont.Name, baseFont.Size, FontStyle.Bold);
                BodyFont = new Font(baseFont.Name, baseFont.Size, FontStyle.Regular);
            }
            else
            {
                // Without a base font, fixed Verdana sizes are used: 16 pt for the title and 12 pt
                // for heading and body.
                TitleFont = new Font("Verdana", 16, FontStyle.Bold);
                HeadingFont = new Font("Verdana", 12, FontStyle.Bold);
                BodyFont = new Font("Verdana", 12, FontStyle.Regular);
            }

            // HeaderPadding and SectionPadding stay in millimetres and pass through HInch at each
            // use, while CellPad is converted once: 1.5 mm gives floor(150 / 25.4) = 5.
            HeaderPadding = 1;
            SectionPadding = 5;
            CellPad = HInch(1.5f);
            Center = new StringFormat {Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center};
            AlignLeft = new StringFormat {Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near};
            AlignRight = new StringFormat {Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Near};
            TableBorder = new Pen(Color.Black, 1);
        }

        protected StringFormat AlignLeft { get; }
        private StringFormat AlignRight { get; }
        protected Font BodyFont { get; }
        private float CellPad { get; }
        private StringFormat Center { get; }
        /// <summary>
        /// These layout values are in the same units as HInch results, and a subclass sets them
        /// before any layout method runs.
        /// </summary>
        protected float ColumnWidth { get; set; }
        protected float DocHeight { get; set; }
        protected float DocWidth { get; set; }
        protected Graphics G { get; set; }
        private float HeaderPadding { get; }
        private Font HeadingFont { get; }
        protected float LeftColumn { get; set; }
        protected float RightColumn { get; set; }
        protected float SectionPadding { get; }
        protected Pen TableBorder { get; }
        private Font TitleFont { get; }
        /// <summary>
        /// Y is the running vertical cursor that every layout method reads and then advances.
        /// </summary>
        protected float Y { get; set; }

        public void Dispose()
        {
            HeadingFont.Dispose();
            BodyFont.Dispose();
            TitleFont.Dispose();
            Center.Dispose();
            AlignLeft.Dispose();
            AlignRight.Dispose();
            TableBorder.Dispose();
        }

        /// <summary>
        /// An empty collection returns Area.Invalid. If every part is hidden, the loop changes
        /// nothing and the result keeps the starting extremes, with xMin at double.MaxValue and
        /// xMax at double.MinValue.
        /// </summary>
        protected static Area BoundingRect(IReadOnlyCollection<XyzPart> parts, Transformations transformations)
        {
            var xMin = double.MaxValue;
            var xMax = double.MinValue;
            var yMin = double.MaxValue;
            var yMax = double.MinValue;
            if (parts.Count == 0)
            {
                return Area.Invalid;
            }

            foreach (var part in parts)
            {
                if (!part.Visible)
                {
                    continue;
                }

                // Each visible part's limits, taken under the given transformations, widen the
                // running minimum and maximum on X and Y.
                var area = part.GetLimits(true, transformations);
                if (area.XMin < xMin)
                {
                    xMin = area.XMin;
                }

                if (area.XMax > xMax)
                {
                    xMax = area.XMax;
                }

                if (area.YMin < yMin)
                {
                    yMin = area.YMin;
                }

                if (area.YMax > yMax)
                {
                    yMax = area.YMax;
                }
            }

            return new Area(xMin, xMax, yMin, yMax);
        }

        /// <summary>
        /// Converts millimetres to hundredths of an inch, rounding down: 25.4 mm gives 100, and 5
        /// mm gives floor(19.685) = 19.
        /// </summary>
        protected static int HInch(float mm)
        {
            return (int)Math.Floor(mm * 100f / 25.4);
        }

        /// <summary>
        /// Each visible part gets the dimmed or normal pen. Each element position is converted from
        /// WCS to MCS and then to drawing coordinates before being handed to the painter as NewP.
        /// </summary>
        protected static void PaintPartList(IPainter painter, IEnumerable<XyzPart> parts, Transformations transformations)
        {
            var lastPos = Point.Empty;
            foreach (var part in parts)
            {
                if (!part.Visible)
                {
                    continue;
                }

                var pen = part.Dimmed ? NamedPen.Dimmed : NamedPen.Normal;
                painter.SetPen(pen);
                painter.OldP = lastPos;
                foreach (var element in part.Elements)
                {
                    // The position is converted and assigned even for a hidden element, so NewP
                    // holds that point although nothing is painted for it.
                    var mcs = transformations.WcsToMcs(part, element.Pos);
                    painter.NewP = transformations.PhysToDraw(ref mcs);
                    if (!element.Visible)
                    {
                        continue;
                    }

                    element.Paint(painter);
                    // Reading OldP back after Paint carries the last drawn point into the next
                    // part, whose OldP starts from it.
                    lastPos = painter.OldP;
                }

                // Pairs with the SetPen call at the start of each part, so every part leaves the
                // painter's pen as it found it.
                painter.RestorePen();
            }
        }

        /// <summary>
        /// Writes three rows, each a bold label followed by body text. The text starts at the
        /// label's measured width plus HeaderPadding, counted from the page origin.
        /// </summary>
        protected void Header(string programName)
        {
            var x = LeftColumn;
            var text = Resources.ReportProgramNumber;
            var size = G.MeasureString(text, HeadingFont, (int)DocWidth, AlignLeft);
            var rect = new RectangleF(x, Y, DocWidth, size.Height);
            G.DrawString(text, HeadingFont, Brushes.Black, rect, AlignLeft);
            x = size.Width + HInch(HeaderPadding);

            text = programName;
            size = G.MeasureString(text, BodyFont, (int)(DocWidth - x), AlignLeft);
            rect = new RectangleF(x, Y, DocWidth - x, size.Height);
            G.DrawString(text, BodyFont, Brushes.Black, rect, AlignLeft);
            Y += size.Height + HInch(HeaderPadding);
            x = LeftColumn;

            text = Resources.ReportDescription;
            size = G.MeasureString(text, HeadingFont, (int)DocWidth, AlignLeft);
            rect = new RectangleF(x, Y, DocWidth, size.Height);
            G.DrawString(text, HeadingFont, Brushes.Black, rect, AlignLeft);
            x = size.Width + HInch(HeaderPadding);
            // The description may wrap onto several lines, so this row advances by the taller of
            // the label and the text.
            var y = size.Height;

            text = _description;
            size = G.MeasureString(text, BodyFont, (int)(DocWidth - x), AlignLeft);
            rect = new RectangleF(x, Y, DocWidth - x, size.Height);
            G.DrawString(text, BodyFont, Brushes.Black, rect, AlignLeft);
            y = Math.Max(y, size.Height);
            Y += y + HInch(HeaderPadding);
            x = LeftColumn;

            text = Resources.ReportCreated;
            size = G.MeasureString(text, HeadingFont, (int)DocWidth, AlignLeft);
            rect = new RectangleF(x, Y, DocWidth, size.Height);
            G.DrawString(text, HeadingFont, Brushes.Black, rect, AlignLeft);
            x = size.Width + HInch(HeaderPadding);

            // The creation stamp is the current local time in the current culture's general "G"
            // format.
            text = DateTime.Now.ToString("G", CultureInfo.CurrentCulture);
            size = G.MeasureString(text, BodyFont, (int)(DocWidth - x), AlignLeft);
            rect = new RectangleF(x, Y, DocWidth - x, size.Height);
            G.DrawString(text, BodyFont, Brushes.Black, rect, AlignLeft);
            // The last row ends with section padding instead of header padding, which separates
            // the header from what follows.
            Y += size.Height + HInch(SectionPadding);
        }

        /// <summary>
        /// Draws a framed table with shape parameters on the left and grinding parameters on the
        /// right, each as a name column and a right-aligned value column. Local y keeps the top of
        /// the current band for the vertical borders. With dryRun nothing is drawn, but Y advances
        /// by exactly the same amounts.
        /// </summary>
        protected void ParamTable(ToothParametersBase tooth, bool dryRun = false)
        {
            var y = Y;
            if (!dryRun)
            {
                G.DrawLine(TableBorder, LeftColumn, Y, DocWidth, Y);
            }

            Y += TableBorder.Width + CellPad;
            var text = Resources.ReportShapeParameters;
            var size = G.MeasureString(text, HeadingFont, (int)ColumnWidth, Center);
            // The left heading is centred in a rectangle starting at x = 0, while the right
            // heading starts at RightColumn.
            var rect = new RectangleF(0, Y, ColumnWidth, size.Height);
            if (!dryRun)
            {
                G.DrawString(text, HeadingFont, Brushes.Black, rect, Center);
            }

            text = Resources.ReportGrindingParameters;
            size = G.MeasureString(text, HeadingFont, (int)ColumnWidth, Center);
            rect = new RectangleF(RightColumn, Y, ColumnWidth, size.Height);
            if (!dryRun)
            {
                G.DrawString(text, HeadingFont, Brushes.Black, rect, Center);
            }

            // The heading band's height is taken from the right heading's measured size only.
            Y += size.Height + TableBorder.Width + CellPad;
            if (!dryRun)
            {
                G.DrawLine(TableBorder, LeftColumn, Y, DocWidth, Y);
                G.DrawLine(TableBorder, LeftColumn, y, LeftColumn, Y);
                G.DrawLine(TableBorder, DocWidth, y, DocWidth, Y);
                G.DrawLine(TableBorder, RightColumn, y, RightColumn, Y);
            }
            y = Y;
            var dy = 0.0f;
            Y += CellPad;
            // Enabled non-grinding parameters are sorted by Index. Their names are joined with
            // newlines so a single DrawString prints the whole column.
            var pList = ToothParameterMeta.MetaData.Where(p => !p.Grinding && tooth.Enabled[p.Parameter]).OrderBy((p) => p.Index).ToList();
            var x = LeftColumn + CellPad;
            var sb = new StringBuilder();
            foreach (var p in pList)
            {
                sb.AppendLine(p.FullName);
            }

            text = sb.ToString();
            size = G.MeasureString(text, BodyFont, (int)ColumnWidth, AlignLeft);
            var pos = new PointF(x, Y);
            rect = new RectangleF(pos, size);
            if (!dryRun)
            {
                G.DrawString(text, BodyFont, Brushes.Black, rect, AlignLeft);
            }
            dy = Math.Max(dy, size.Height);

            // The value column starts just after the widest name plus CellPad. Both columns use
            // BodyFont with one entry per line, so names and values line up row by row.
            x += size.Width + CellPad;
            sb = new StringBuilder();
            foreach (var p in pList)
            {
                // "F" plus the decimal count: Decimals 2 gives "F2", so 1.5 prints as "1.50". The
                // invariant culture keeps "." as the decimal separator.
                var fmt = string.Format("F{0}", p.Decimals);
                sb.AppendLine(tooth[p.Parameter].ToString(fmt, CultureInfo.InvariantCulture));
            }

            text = sb.ToString();
            size = G.MeasureString(text, BodyFont, (int)ColumnWidth, AlignRight);
            pos = new PointF(x, Y);
            rect = new RectangleF(pos, size);
            if (!dryRun)
            {
                G.DrawString(text, BodyFont, Brushes.Black, rect, AlignRight);
            }
            dy = Math.Max(dy, size.Height);

            // The same two columns are built for enabled grinding parameters, starting at
            // RightColumn + CellPad.
            pList = ToothParameterMeta.MetaData.Where(p => p.Grinding && tooth.Enabled[p.Parameter]).OrderBy((p) => p.Index).ToList();
            x = RightColumn + CellPad;
            sb = new StringBuilder();
            foreach (var p in pList)
            {
                sb.AppendLine(p.FullName);
            }

            text = sb.ToString();
            size = G.MeasureString(text, BodyFont, (int)ColumnWidth, AlignLeft);
            pos = new PointF(x, Y);
            rect = new RectangleF(pos, size);
            if (!dryRun)
            {
                G.DrawString(text, BodyFont, Brushes.Black, rect, AlignLeft);
            }
            dy = Math.Max(dy, size.Height);

            x += size.Width + CellPad;
            sb = new StringBuilder();
            foreach (var p in pList)
            {
                var fmt = string.Format("F{0}", p.Decimals);
                sb.AppendLine(tooth[p.Parameter].ToString(fmt, CultureInfo.InvariantCulture));
            }

            text = sb.ToString();
            size = G.MeasureString(text, BodyFont, (int)ColumnWidth, AlignRight);
            pos = new PointF(x, Y);
            rect = new RectangleF(pos, size);
            if (!dryRun)
            {
                G.DrawString(text, BodyFont, Brushes.Black, rect, AlignRight);
            }

            // dy is the tallest of the four measured columns, so the band fits the longest list
            // before the closing borders.
            dy = Math.Max(dy, size.Height);
            Y += dy + CellPad;
            if (!dryRun)
            {
                G.DrawLine(TableBorder, LeftColumn, Y, DocWidth, Y);
                G.DrawLine(TableBorder, LeftColumn, y, LeftColumn, Y);
                G.DrawLine(TableBorder, DocWidth, y, DocWidth, Y);
                G.DrawLine(TableBorder, RightColumn, y, RightColumn, Y);
            }
            // Past the bottom border, a full section padding separates the table from what
            // follows.
            Y += TableBorder.Width + HInch(SectionPadding);
        }

        protected void SectionHeader(string text, bool dryRun = false)
        {
            var size = G.MeasureString(text, HeadingFont, (int)DocWidth, AlignLeft);
            var rect = new RectangleF(LeftColumn, Y, DocWidth, size.Height);
            if (!dryRun)
            {
                G.DrawString(text, HeadingFont, Brushes.Black, rect, AlignLeft);
            }
            // Only half the section padding follows a heading: SectionPadding 5 gives HInch(2.5) =
            // floor(9.84) = 9.
            Y += size.Height + HInch(SectionPadding / 2);
        }

        protected void Title(string text)
        {
            // The text is measured without a StringFormat but drawn centred across the full width
            // from x = 0.
            var size = G.MeasureString(text, TitleFont, (int)DocWidth);
            var rect = new RectangleF(0, Y, DocWidth, size.Height);
            G.DrawString(text, TitleFont, Brushes.Black, rect, Center);
            Y += size.Height + HInch(SectionPadding);
        }
    }
}
