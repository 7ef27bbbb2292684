using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace CncView.Utilities
{
    public static class Extensions
    {
        public static string ToStringInvariant(this double value, string format)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The Display attribute's localized description, else its name, else the member name.
        /// </summary>
        public static string ToLocalizedString(this Enum value)
        {
            var display = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DisplayAttribute>();
            return display?.GetDescription() ?? display?.GetName() ?? value.ToString();
        }
    }
}
