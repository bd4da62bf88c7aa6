/*
 * Static helpers for reading, writing and appending whole text files. Each helper takes an integer
 * that selects the encoding: 0 through 3 pick fixed encodings, and any other value uses the system
 * default. getencoding sniffs the first four bytes of a file for a byte-order mark.
 * file_to_filecrlf reads a file and writes a copy with LF line endings turned into CRLF.
 */
using System;
using System.Text;
using System.IO;



namespace MineVan
{
    class LocalFile
    {
        /// <summary>
        /// Each of the listed byte-order-mark patterns yields its own encoding, and anything else
        /// yields ASCII. An unreadable file, or one shorter than the marks, also ends up as ASCII.
        /// </summary>
        public static Encoding getencoding(string filePath)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                if (fs.CanSeek)
                {
                    byte[] bom = new byte[4];
                    fs.Read(bom, 0, 4);

                    // Analyze the BOM
                    if ((bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF) ||      // utf-8
                        (bom[0] == 0xff && bom[1] == 0xfe) ||                        // ucs-2le, ucs-4le
                        (bom[0] == 0xfe && bom[1] == 0xff) ||                        // utf-16
                        (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff))  // ucs-4
                    {
                        fs.Close();
                        if (bom[0] == 0xEF) return Encoding.UTF8;
                        if (bom[0] == 0xfe) return Encoding.BigEndianUnicode;
                        if (bom[0] == 0) return new UTF32Encoding(true, true);
                        if (bom[2] == 0 && bom[3] == 0) return Encoding.UTF32;
                        return Encoding.Unicode;
                    }
                    else
                    {
                        fs.Close();
                        return Encoding.ASCII;
                    }
                }
                else
                {
                    fs.Close();
                    return Encoding.ASCII;
                }
            }
            catch
            {
                // Closing is retried inside its own try because fs is still null when the
                // FileStream constructor itself failed.
                try
                {
                    fs.Close();
                }
                catch
                {
                }
            }

            return Encoding.ASCII;
        }

        //<summary>Reads content of a local file into a string.</summary>
        public static void file_to_string(string filename, ref string str)
        {
            file_to_string(filename, ref str, 0);
        }

        //<summary>Reads content of a local file into a string.</summary>
        public static void file_to_string(string filename, ref string str, int encoding)
        {
            // Encoding selector for reading: 0 is code page 28591, then 1 UTF-8, 2 UTF-16, 3
            // UTF-32, and any other value the system default. A missing file throws to the caller.
            FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
            StreamReader sr = null;
            switch (encoding)
            {
                case 0:
                    sr = new StreamReader(file, Encoding.GetEncoding(28591));
                    break;
                case 1:
                    sr = new StreamReader(file, new UTF8Encoding());
                    break;
                case 2:
                    sr = new StreamReader(file, new UnicodeEncoding());
                    break;
                case 3:
                    sr = new StreamReader(file, new UTF32Encoding());
                    break;
                default:
                    sr = new StreamReader(file, Encoding.Default);
                    break;
            }
            str = sr.ReadToEnd();
            file.Close();
        }

        //<summary>Writes a string into a local file (ascii encoding).</summary>
        public static void string_to_file(string str, string filename)
        {
            string_to_file(str, filename, 0);
        }

        //<summary>Writes a string into a local file.</summary>
        public static void string_to_file(string str, string filename, int encoding)
        {
            // FileMode.Create truncates an existing file. With selector 0, ASCIIEncoding writes
            // characters outside ASCII as '?'.
            FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write);
            StreamWriter sw = null;
            switch (encoding)
            {
                case 0: sw = new StreamWriter(file, new ASCIIEncoding()); break;
                case 1: sw = new StreamWriter(file, new UTF8Encoding()); break;
                case 2: sw = new StreamWriter(file, new UnicodeEncoding()); break;
                case 3: sw = new StreamWriter(file, new UTF32Encoding()); break;
                default: sw = new StreamWriter(file, Encoding.Default); break;
            }
            sw.Write(str);
            sw.Flush();
            file.Close();
        }

        //<summary>Appends a string into a local file.</summary>
        public static void string_to_file_append(string str, string filename, int encoding)
        {
            // FileMode.Append creates the file when it is missing and always writes at the end.
            FileStream file = new FileStream(filename, FileMode.Append, FileAccess.Write);
            StreamWriter sw = null;
            switch (encoding)
            {
                case 0: sw = new StreamWriter(file, new ASCIIEncoding()); break;
                case 1: sw = new StreamWriter(file, new UTF8Encoding()); break;
                case 2: sw = new StreamWriter(file, new UnicodeEncoding()); break;
                case 3: sw = new StreamWriter(file, new UTF32Encoding()); break;
                default: sw = new StreamWriter(file, Encoding.Default); break;
            }
            sw.Write(str);
            sw.Flush();
            file.Close();
        }

        /// <summary>
        /// Reads with the default selector 0 and writes with the same code page, so every byte is
        /// kept. Example: "a\nb" and "a\r\nb" both become "a\r\nb".
        /// </summary>
        public static void file_to_filecrlf(string filename1, string filename2)
        {
            string str = "";
            file_to_string(filename1, ref str);
            str = str.Replace("\r\n", "\n").Replace("\n", "\r\n");
            File.WriteAllText(filename2, str, Encoding.GetEncoding(28591));
        }
    }
}
