/*
 * Thin static wrappers over System.IO for reading, writing, deleting and checking files, most of
 * which turn exceptions into a false or empty result instead of throwing. WaitForFileUnlock polls
 * a path through IsFileLocked, and FileExistsWithExtension builds on HasFileExtension.
 */
using System;
using System.Text;
using System.IO;

namespace DocumentSigning
{
    internal sealed class FileHelper
    {
        public static byte[] ReadFileBytes(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }

        public static void DeleteFileIfExists(string strPath)
        {

            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }

        }

        /// <summary>
        /// Compares the extension against a localized prefix plus Extention, ignoring case. An
        /// ArgumentException from Path.GetExtension, which it can raise for a path with invalid
        /// characters, counts as no match.
        /// </summary>
        public static bool HasFileExtension(string file, string Extention)
        {
            if (string.IsNullOrEmpty(file))
                return false;
            try
            {
                return Path.GetExtension(
                    file).Equals(LocaleSource.GetString(76461) + Extention, StringComparison.OrdinalIgnoreCase);
            }
            catch (ArgumentException) { return false; }
        }

        public static bool FileExistsWithExtension(string file, string Extention)
        {
            if (HasFileExtension(file, Extention))
                return File.Exists(file);
            return false;
        }

        /// <summary>
        /// Returns the whole file text. On any failure it returns an empty string and writes a
        /// formatted message with the file name, a newline and the exception text into sResultado,
        /// which is left untouched on success.
        /// </summary>
        public static string ReadTextFile(string archivo, ref string sResultado)
        {
            string sText = "";
            try
            {
                using (StreamReader oSR = new StreamReader(archivo))
                {
                    sText = oSR.ReadToEnd();
                    oSR.Close();
                }

                return sText;
            }
            catch (Exception error)
            {
                sResultado = string.Format(LocaleSource.GetString(76464), Path.GetFileName(archivo), Environment.NewLine, error.Message);
                return "";
            }
            finally {
                sText = null;
            }
        }

        /// <summary>
        /// Returns true when the file can be opened for reading with no sharing allowed. Returns
        /// false when that open fails for any reason, including a missing file or another process
        /// holding it.
        /// </summary>
        public static bool IsFileLocked(string path)
        {
            try
            {
                using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Polls IsFileLocked every three seconds and returns true as soon as it succeeds, or false
        /// once more than one minute has passed since the start. For example, a check made at 63
        /// seconds gives up. The elapsed time is tested before each sleep, so the total wait can
        /// run slightly past a minute.
        /// </summary>
        public static bool WaitForFileUnlock(string fullPath)
        {
            try
            {
                bool fileExist = false;
                // Store the current time
                DateTime moment = DateTime.Now;
                while (true)
                {
                    if (IsFileLocked(fullPath))
                    {
                        fileExist = true;
                        break;
                    }
                    else
                    {
                        double dTime = (DateTime.Now - moment).TotalMinutes;
                        if (dTime > 1)
                        {
                            fileExist = false;
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(3 * 1000);

                }
                return fileExist;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// FileMode.Create truncates an existing file. On failure the exception is printed to the
        /// console and false is returned.
        /// </summary>
        public static bool WriteFileBytes(string fileName, byte[] source)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(source, 0, source.Length);
                    fs.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(LocaleSource.GetString(76539), ex.ToString());
            }
            return false;
        }
    }
}
