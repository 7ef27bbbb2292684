/*
 * Turns JSON property names into upper case. Null or empty names pass through unchanged.
 */
using Newtonsoft.Json.Serialization;

namespace ToothDesigner.Serialization;

internal class UpperCaseNamingStrategy : NamingStrategy
{
    protected override string ResolvePropertyName(string name)
    {
        return !string.IsNullOrEmpty(name) ? name.ToUpper() : name;
    }
}
