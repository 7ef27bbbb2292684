using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using CncView.XyzDrawing;
using ToothDesigner.Properties;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Print
{
	class VarioPrinter : PrinterBase
	{
		private readonly VarioTooth _vario;
		private readonly List<ToothParameters> _parameters = new List<ToothParameters>();
		private bool _frontMatterDone;
		private int _index;
		/// <summary>
		/// Teeth sharing a shape and index appear once in the report even if the set uses them
		/// several times.
		/// </summary>
		public VarioPrinter(VarioTooth vario, TeethParametersSet parameters, System.Drawing.Printing.PrintDocument document, Font baseFont, string description)
			: base(baseFont, description)
		{
			_vario = vario;
			foreach (var ptr in vario.Teeth)
			{
				if (!_parameters.Contains(parameters[ptr.Shape][ptr.Index]))
				{
					_parameters.Add(parameters[ptr.Shape][ptr.Index]);
				}
			}
		}

		/// <summary>
		/// Called once per page; returns true while teeth remain. Y restarts at zero on every page,
		/// and the configuration and preview print only on the first.
		/// </summary>
		public bool DoPrint(Graphics graphics, Rectangle margins)
		{ 
			G = graphics;
			DocWidth = margins.Width;
			DocHeight = margins.Height;

			LeftColumn = 0.0f;
			RightColumn = DocWidth / 2;
			ColumnWidth = DocWidth / 2;
			Y = 0;

			if (!_frontMatterDone)
			{
				Title(Resources.ReportVarioTitle);
				Header(string.Format(Resources.ReportVarioHeader, _vario.ProgramNumber, _vario.Name));
				SectionHeader(Resources.ReportVarioConfiguration);
				VarioConfiguration();
				SectionHeader(Resources.ReportToothPreview);
				ToothPreview();
				_frontMatterDone = true;
			}

			// If a section doesn't fit even on an empty page we throw an exception. Not exactly elegant, but don't
			// expect to see much in the way of 28-vario setups.
			do
			{
				// Each tooth is first laid out in measuring mode to test whether it fits, then
				// drawn for real from the same starting Y.
				float initY = Y;
				ToothParameters t = _parameters[_index];
				SectionHeader(t.DisplayName, true);
				ParamTable(t, true);
				if (Y > DocHeight)
				{
					// Starting at Y zero means the page was empty, so the tooth can never fit and
					// retrying would loop forever.
					if (initY == 0f)
					{
						throw new System.InvalidOperationException("Unable to fit section into page");
					}
					// Sequence item does not fit in remaining area of page. Stop here; the next
					// page will come around again and continue with this item.
					return true;
				}
				Y = initY;
				SectionHeader(t.DisplayName);
				ParamTable(t);
				_index++;
			} while (_index < _parameters.Count);

			return false;
		}

		#region Drawing tooth shape
		private void ToothPreview()
		{
			_vario.Redraw();

			float h = DocHeight - Y - TableBorder.Width * 2; // graphic height for points
			float w = DocWidth - TableBorder.Width * 2; // Graphic width for points

			IReadOnlyList<XyzPart> parts = _vario.Parts;
			foreach (var part in parts)
			{
				part.Visible = true;
				part.PositionsVisible = false;
				part.FastLinesVisible = true;
			}
			var t1 = new Transformations(new Size((int) w, (int) h));
			var area = BoundingRect(_vario.Parts, t1);
			// Adds 2 mm above and below the bounding area; X is left unchanged.
			area = new Area(area.XMin-0d, area.XMax+0d, area.YMin-2d, area.YMax+2d);
			t1.CenterAndSetViewArea(ref area);
			t1.UpdateCoordinateSystem();

			// the Y (height) of the vario preview is arbitrary (2mm on each edge),
			// so calculate height from the scale and use that together with the
			// available width.
			h = (float)(t1.MScale * (area.YMax - area.YMin));
			// Size is in hundredths, matching the 0.01 scale applied to the Graphics below; the
			// transform must be re-centred after resizing.
			var size = new Size((int) w*100, (int) h*100); // overall size, including border.
			t1.UpdateSize(size);
			t1.CenterAndSetViewArea(ref area);
			t1.UpdateCoordinateSystem();

			// Adjust the height to include the border rectangle.
			h = h + TableBorder.Width * 2;

			// now the border
			G.DrawLine(TableBorder, LeftColumn, Y, DocWidth, Y);
			G.DrawLine(TableBorder, LeftColumn, Y + h, DocWidth, Y + h);
			G.DrawLine(TableBorder, LeftColumn, Y, LeftColumn, Y + h);
			G.DrawLine(TableBorder, DocWidth, Y, DocWidth, Y + h);

			var t0 = G.Transform;
			var t = G.Transform;
			t.Translate(LeftColumn + TableBorder.Width, Y + TableBorder.Width);
			t.Scale(0.01f, 0.01f);
			G.Transform = t;
			G.SetClip(new RectangleF(new PointF(0, 0), size));
			using (PrintPainter painter = new PrintPainter(G, t1))
			{
				PaintPartList(painter, parts, t1);
			}
			G.Transform = t0;
			G.ResetClip();
			// Advances past the preview so tooth tables follow it on the same page.
			Y += h + HInch(SectionPadding);
		}
		#endregion

		#region Information about vario set up
		private void VarioConfiguration()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var item in _vario.Teeth)
			{
				sb.Append("• ");
				// The shape is printed by its numeric enum value alongside the index.
				sb.AppendFormat(Resources.ToothNameTemplate, (int) item.Shape, item.Index);
				sb.AppendLine();
			}

			string text = sb.ToString();
			var size = G.MeasureString(text, BodyFont, (int) DocWidth, AlignLeft);
			RectangleF rectangle = new RectangleF(LeftColumn, Y, DocWidth, size.Height);
			G.DrawString(text, BodyFont, Brushes.Black, rectangle, AlignLeft);
			Y += size.Height + HInch(SectionPadding);
		}
		#endregion
	}

	/// <summary>
	/// High-level print document for a vario tooth. This version is an 
	/// actual printer; see also <see cref="ReportPrintDocumentBase"/>.
	/// </summary>
	class VarioReportPrintDocument : ReportPrintDocumentBase
	{
		private readonly VarioTooth _vario;
		private readonly TeethParametersSet _parameters;
		private VarioPrinter _printer;

		/// <summary>
		/// Margins and font follow the same rules as the single tooth document.
		/// </summary>
		public VarioReportPrintDocument(VarioTooth vario, TeethParametersSet parameters)
		{
			_vario = vario;
			_parameters = parameters;
			if (Settings.Default.ReportFont != null)
			{
				BaseFont = Settings.Default.ReportFont;
			}
			if (Settings.Default.ReportPageSettings == null)
			{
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
			DocumentName = Resources.ReportVarioTitle;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Releases the printer made for the most recent print job.
				_printer?.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
		{
			// A new printer per job restarts page state, so reprinting starts again from the first
			// page.
			_printer?.Dispose();
			_printer = new VarioPrinter(_vario, _parameters, this, BaseFont, Description);
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
		{
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			MoveOriginToMargins(e);
			try
			{
				// Layout that cannot fit any page cancels the job.
				e.HasMorePages = _printer.DoPrint(e.Graphics, e.MarginBounds);
			}
			catch (System.InvalidOperationException)
			{
				e.Cancel = true;
			}
			base.OnPrintPage(e);
		}
	}
}
