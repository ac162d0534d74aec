/*
 * Checks that a path's directory exists and that its file name is valid, and creates directories
 * when they are missing.
 */
using System;
using System.IO;

namespace Nordafen.Common.Utility
{
    public static class FileTools
    {
        public static bool ValidatePath(string path)
        {
            try
            {
                var dirName = Path.GetDirectoryName(path);
                // A bare file name has an empty directory part and passes. Any exception,
                // including a null directory name, returns false.
                return (dirName.Length == 0 || Directory.Exists(dirName)) &&
                    Path.GetFileName(path).IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
            }
            catch
            {
                return false;
            }
        }

        public static void EnsureExists(string dir)
        {
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }
    }
}
