using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner.ToothShapes
{
	/// <summary>
	/// Holds string and index data for a line; on dispose the formatted
	/// string is written back into its source.
	/// </summary>
	internal class CncLineBlock : IDisposable
	{
		/// <summary>
		/// Holds a line template whose text is completed and written back to the source when
		/// disposed.
		/// </summary>
		private readonly CncLines _source;
		private readonly string _text;
		private readonly int _index;
		private readonly int _lineNumber;
		public CncLineBlock(CncLines source, string text, int index, int lineNumber)
		{
			_source = source;
			_text = text;
			_index = index;
			_lineNumber = lineNumber;
		}

		public void Dispose()
		{
			// Dispose fills placeholder {0} with the source line number current at that moment, so
			// the block must be disposed after numbering is settled.
			_source.ReplaceLine(_index, _lineNumber, string.Format(_text, _source.CisloRadku));
		}
	}
}
