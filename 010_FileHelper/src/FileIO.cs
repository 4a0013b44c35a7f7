using System;
using System.IO;

namespace FileHelper
{
    public static class FileIO
    {
        /// <summary>
        /// Writes the text to a new .csv file in the temp folder and returns its full path.
        /// </summary>
        public static string SaveText(string text)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(path, text);
            return path;
        }
    }
}
