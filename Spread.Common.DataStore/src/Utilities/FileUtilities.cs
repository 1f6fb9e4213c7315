/*
 * Reads and writes whole text files, with JSON helpers that resolve a file name against the
 * relative .\Data folder. Reading first resets the file's attributes, and a missing file raises
 * FileNotFoundException.
 */
using System;
using System.IO;

namespace Spread.Common.DataStore.Utilities
{
    public class FileUtilities
    {
        /// <summary>
        /// Because this path is relative, it resolves against the current working directory;
        /// Path.Combine returns fileName unchanged when fileName is absolute.
        /// </summary>
        private const string jsonPath = @".\Data";

        public static string ReadTextFromFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    // Setting Normal clears read-only and similar flags, which also lets a later
                    // write to the same file go ahead. Any failure here is ignored, so the read
                    // still proceeds.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                }
                catch
                {

                }
                return File.ReadAllText(filePath);
            }
            else
            {
                throw new FileNotFoundException("File does not exist" + filePath);
            }
        }

        public static void WriteTextToFile(string filePath, string content)
        {
            try
            {
                // Creates the file or replaces its whole content; the target directory must
                // already exist.
                File.WriteAllText(filePath, content);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string LoadJSON(string fileName)
        {
            return ReadTextFromFile(Path.Combine(jsonPath, fileName));
        }

        public static void WriteToJSON(string fileName, string content)
        {
            WriteTextToFile(Path.Combine(jsonPath, fileName), content);
        }
    }
}
