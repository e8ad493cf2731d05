/*
 * Reads and writes a whole text file in one call, with no streaming.
 */
using System;
using System.IO;

namespace EvreTix.Common
{
    /// <summary>
    /// 文本文件的读写
    /// </summary>
    public static class FileSystemObject
    {
        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }
        public static void WriteFile(string path, string text)
        {
            // Creates the file or replaces its whole content.
            File.WriteAllText(path, text);
        }
    }
}
