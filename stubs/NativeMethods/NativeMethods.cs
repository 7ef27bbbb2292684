// Stand-in for the Windows shell call PathRelativePathTo (shlwapi.dll), which does not exist
// under Mono: the same signature, computed in managed code for this platform's paths.
using System;
using System.IO;
using System.Text;

namespace ToothDesigner
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Writes the path of <paramref name="to"/> relative to <paramref name="from"/> (a file's
        /// folder, or the folder itself when its attributes say Directory), for example
        /// "./pic.png" or "../images/pic.png"; returns false when the paths share no root.
        /// </summary>
        public static bool PathRelativePathTo(StringBuilder path, string from, FileAttributes attrFrom, string to, FileAttributes attrTo)
        {
            path.Clear();
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
                return false;

            var fromFull = Path.GetFullPath(from);
            var fromDir = (attrFrom & FileAttributes.Directory) != 0 ? fromFull : Path.GetDirectoryName(fromFull);
            var toFull = Path.GetFullPath(to);
            if (fromDir == null || !string.Equals(Path.GetPathRoot(fromDir), Path.GetPathRoot(toFull), StringComparison.OrdinalIgnoreCase))
                return false;

            var separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            var fromParts = fromDir.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            var toParts = toFull.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            var comparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var common = 0;
            while (common < fromParts.Length && common < toParts.Length && string.Equals(fromParts[common], toParts[common], comparison))
                common++;

            path.Append('.');
            for (var i = common; i < fromParts.Length; i++)
                path.Append(i == common ? "." : Path.DirectorySeparatorChar + "..");
            for (var i = common; i < toParts.Length; i++)
                path.Append(Path.DirectorySeparatorChar).Append(toParts[i]);
            return true;
        }
    }
}
