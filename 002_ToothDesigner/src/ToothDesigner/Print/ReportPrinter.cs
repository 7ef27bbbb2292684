/*
 * Lays out a one-page report for a single tooth: ReportPrintDocument sets page margins from saved
 * settings or defaults, and for the page it builds a ReportPrinter on the page graphics and margin
 * bounds, then calls DoPrint. DoPrint writes the title, header and parameter table, then fills the
 * rest of the page with a framed preview of the tooth. The preview is drawn at 100 times its page
 * size and scaled back by 0.01 on the graphics. An InvalidOperationException raised while printing
 * cancels the job instead of propagating.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using CncView.Geometry;
using CncView.XyzDrawing;
using ToothDesigner.Properties;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Print
{
	internal class ReportPrinter : PrinterBase
	{
		private readonly ToothParameters _tooth;

		/// <summary>
		/// Columns split the margin width in half; Y is not set here, so drawing starts from the
		/// base class's current position.
		/// </summary>
		public ReportPrinter(ToothParameters tooth, Graphics g, System.Drawing.Printing.PrintDocument document, Rectangle margins, Font baseFont, string description)
			: base(baseFont, description)
		{
			_tooth = tooth;
			DocWidth = margins.Width;
			DocHeight = margins.Height;

			LeftColumn = 0.0f;
			RightColumn = DocWidth / 2;
			ColumnWidth = DocWidth / 2;
			G = g;
		}

		public void DoPrint()
		{
			// Order matters: each call advances Y, and ToothPreview takes whatever height is left
			// below the last section.
			Title(Resources.ReportToothTitle);
			// Example: PrgNum 12 and DisplayName "A" give "%12 (A)".
			Header(string.Format("%{0} ({1})", _tooth.PrgNum, _tooth.DisplayName));
			SectionHeader(Resources.ReportToothParameters);
			ParamTable(_tooth);
			SectionHeader(Resources.ReportToothPreview);
			ToothPreview();
		}

		#region Drawing tooth shape
		private void ToothPreview()
		{
			// The frame runs from the current Y down to the bottom margin, so the preview always
			// ends at the page bottom.
			G.DrawLine(TableBorder, LeftColumn, Y, DocWidth, Y);
			G.DrawLine(TableBorder, LeftColumn, DocHeight, DocWidth, DocHeight);
			G.DrawLine(TableBorder, LeftColumn, Y, LeftColumn, DocHeight);
			G.DrawLine(TableBorder, DocWidth, Y, DocWidth, DocHeight);
			// Both sizes subtract the border on each side so points stay inside the frame.
			float h = DocHeight - Y - TableBorder.Width * 2; // graphic height for points
			float w = DocWidth - TableBorder.Width * 2; // Graphic width for points

			var tooth = ShapeBase.Factory(_tooth.Shape, _tooth);
			tooth.CalculateToothPoints();
			XyzPart toothShape = tooth.DrawToothShapeFull(false);
			XyzPart trajectory = tooth.DrawToolTrajectoryFull(false);
			XyzPart helpTrajectory = tooth.DrawHelpTrajectory();
			List<XyzPart> onlyToothShape = new List<XyzPart> { trajectory, toothShape, helpTrajectory };
			foreach (var part in onlyToothShape)
			{
				// Every part is forced visible with position markers off, so the bounding
				// rectangle and the painting cover the same lines.
				part.Visible = true;
				part.PositionsVisible = false;
				part.FastLinesVisible = true;
			}

			// The cast truncates before multiplying: w = 500.7 gives 500 * 100 = 50000 units,
			// which the 0.01 scale below maps back to 500.
			var size = new Size((int) w * 100, (int) h * 100);
			var transform = new Transformations(size);
			Area tsArea = BoundingRect(onlyToothShape, transform);
			transform.CenterAndSetViewArea(ref tsArea);
			transform.UpdateCoordinateSystem();

			// G.Transform returns a copy, so t can be edited freely and transform0 restores the
			// original afterwards.
			var transform0 = G.Transform;
			var t = G.Transform;
			t.Translate(LeftColumn + TableBorder.Width, Y + TableBorder.Width);
			t.Scale(0.01f, 0.01f);
			G.Transform = t;
			// The clip is in the scaled coordinates, so it matches the inner frame area.
			G.SetClip(new RectangleF(new PointF(0, 0), size));
			using (PrintPainter painter = new PrintPainter(G, transform))
			{
				PaintPartList(painter, onlyToothShape, transform);
			}
			G.ResetClip();
			G.Transform = transform0;
		}
		#endregion
	}

	/// <summary>
	/// High-level print document for a basic tooth. This version is an 
	/// actual printer; see also <see cref="ReportPrintDocumentBase"/>.
	/// </summary>
	class ReportPrintDocument : ReportPrintDocumentBase
	{
		private readonly ToothParameters _tooth;
		public ReportPrintDocument(ToothParameters tooth)
		{
			_tooth = tooth;
			if (Settings.Default.ReportFont != null)
			{
				BaseFont = Settings.Default.ReportFont;
			}
			if (Settings.Default.ReportPageSettings == null)
			{
				// Margins are left, right, top, bottom in tenths of a millimetre, converted to
				// display units (hundredths of an inch, so 250 becomes about 98).
				Margins margins = System.Drawing.Printing.PrinterUnitConvert.Convert(new Margins(250, 150, 150, 150),
					System.Drawing.Printing.PrinterUnit.TenthsOfAMillimeter, System.Drawing.Printing.PrinterUnit.Display);
				DefaultPageSettings.Margins = margins;  // 25mm, 15mm all round;
			}
			else
			{
				DefaultPageSettings.Margins = System.Drawing.Printing.PrinterUnitConvert.Convert(
					Settings.Default.ReportPageSettings, System.Drawing.Printing.PrinterUnit.TenthsOfAMillimeter,
					System.Drawing.Printing.PrinterUnit.Display);
			}
			OriginAtMargins = true;
			DocumentName = "Tooth Report " + _tooth.DisplayName;
		}

		protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
		{
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			MoveOriginToMargins(e);
			try
			{
				using (ReportPrinter painter = new ReportPrinter(_tooth, e.Graphics, this, e.MarginBounds, BaseFont, Description))
				{
					painter.DoPrint();
				}
				// The report always fits on one page.
				e.HasMorePages = false;
			}
			catch (System.InvalidOperationException)
			{
				e.Cancel = true;
			}

			base.OnPrintPage(e);
		}
	}
}
