/*
 * Turns enum values into display text. GetLocalizedDescription looks up a resource named after the
 * enum type and member joined by an underscore, so Foo.Bar looks for "Foo_Bar". If that is missing
 * or empty, it falls back to the member's DescriptionAttribute, and then to the plain member name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using ToothDesigner.Properties;

namespace ToothDesigner.Utilities
{
    static class Extensions
    {
        public static string GetDescription(this Enum value)
        {
            var attrib = value.GetType().GetField(value.ToString())
                        .GetCustomAttributes(typeof(DescriptionAttribute), false)
                        .FirstOrDefault() as DescriptionAttribute;
            // With no DescriptionAttribute, the member name itself is returned.
            return attrib == null ? Enum.GetName(value.GetType(), value) : attrib.Description;
        }

        public static string GetLocalizedDescription(this Enum value)
        {
            var classname = value.GetType().Name;
            var name = Enum.GetName(value.GetType(), value);
            var localizedName = Resources.ResourceManager.GetString($"{classname}_{name}");
            if (string.IsNullOrEmpty(localizedName))
                localizedName = GetDescription(value);
            return localizedName;
        }
    }
}
