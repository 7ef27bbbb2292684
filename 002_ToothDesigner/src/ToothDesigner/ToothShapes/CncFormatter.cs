/*
 * Supplies CNC-style text for string.Format: GetFormat hands itself back as the ICustomFormatter,
 * and Format turns doubles and Point2D values into fixed-decimal invariant strings for a small set
 * of case-insensitive codes. Anything else falls through to invariant IFormattable formatting or
 * ToString.
 */
using System;
using System.Globalization;

namespace ToothDesigner.ToothShapes
{
  internal class CncFormatter : IFormatProvider, ICustomFormatter
  {
    public static readonly CncFormatter Instance = new CncFormatter();

    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
      string text = null;
      switch (arg)
      {
        // Examples: "FD" on 1234.6 gives "F1235", "PS" on 3.14159 gives "3.14", "FV" gives
        // "3.14159", "SP" gives "3.1".
        case double d:
			// Allow a range of formatting options
          text = format?.ToUpper(CultureInfo.InvariantCulture) switch
          {
            "FD" => string.Format(CultureInfo.InvariantCulture, "F{0:0}", d),
            "PS" => d.ToString("0.00;-0.00", CultureInfo.InvariantCulture),
            "FV" => d.ToString("0.00000;-0.00000", CultureInfo.InvariantCulture),
            "SP" => d.ToString("0.0", CultureInfo.InvariantCulture),
            "R" => d.ToString("0.00", CultureInfo.InvariantCulture),
            _ => null
          };
          break;
        // A null format makes the switch yield null, so the value falls through to the generic
        // path below.
        case CncView.Geometry.Point2D pt:
          text = format?.ToUpper(CultureInfo.InvariantCulture) switch
          {
            // Points are specified as PSZ and PSX, with Z taken from X and X taken from Y
            "PSZ" => pt.X.ToString("0.00;-0.00", CultureInfo.InvariantCulture),
            "PSX" => pt.Y.ToString("0.00;-0.00", CultureInfo.InvariantCulture),
            _ => null
          };
          break;
      }

      // Null here means no custom code matched the argument type and format.
      if (text != null)
      {
        return text;
      }

      try
      {
        // A null argument becomes an empty string rather than failing.
        text = arg is IFormattable formattable
          ? formattable.ToString(format, CultureInfo.InvariantCulture)
          : (arg?.ToString() ?? string.Empty);
      }
      catch (FormatException e)
      {
        // The message is rewrapped to include the format, while the original exception stays as
        // the inner one.
        throw new FormatException("The format of '" + format + "' is invalid.", e);
      }

      return text;
    }

    public object GetFormat(Type formatType)
    {
      // Any other requested type gets null, so callers fall back to their own formatting.
      return formatType == typeof(ICustomFormatter)
        ? this
        : null;
    }
  }
}
