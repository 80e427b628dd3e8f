using System;
using System.IO;

namespace PELDALIA.Common.Utils
{
    /// <summary>
    /// Extended Input-Output class.
    /// </summary>
    public static class IO
    {
        /// <summary>
        /// Parses a filename removing the off-limits characters.
        /// </summary>
        /// <param name="filename">Name of the file to parse.</param>
        /// <returns>Parsed filename.</returns>
        public static string GetValidFileName(string filename)
        {
            // Each character is removed, not replaced, so a name made only of such characters
            // becomes an empty string. A null name throws on the first Replace.
            char[] invalids = Path.GetInvalidFileNameChars();
            foreach (char c in invalids)
                filename = filename.Replace(c.ToString(), String.Empty);
            return filename;
        }
        /// <summary>
        /// Determines if a filename contains any of the off-limits characters.
        /// </summary>
        /// <param name="filename">Name of the file to test.</param>
        /// <returns><b>TRUE</b> if the filename is valid or <b>FALSE</b> otherwise.</returns>
        public static bool IsValidFileName(string filename)
        {
            // Only single characters are checked. Reserved names and path length are not, so true
            // does not guarantee the file can be created.
            char[] invalids = Path.GetInvalidFileNameChars();
            foreach (char c in invalids)
                if (filename.Contains(c.ToString()))
                    return false;
            return true;
        }
    }
}
