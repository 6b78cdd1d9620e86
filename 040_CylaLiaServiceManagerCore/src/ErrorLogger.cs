/*
 * Appends exception and trace entries to a text file named after the current day under the common
 * application data folder. Filename supplies the name, and Filepath builds the full path and
 * creates any missing folders. LogEx and LogTrace each open that file in append mode for a single
 * entry and close it again, so everything logged on one day ends up in one file.
 */
namespace CylaLia.ServiceManager.Core
{
    using System;
    using System.IO;

    public class ErrorLogger
    {
        public static string Filename
        {
            get
            {
                // Eight digits for year, month and day plus ".txt"; the date is read again on
                // every call, so entries written after midnight go to a new file.
                return DateTime.Today.ToString("yyyyMMdd") + ".txt";

            }
        }
        public static string Filepath
        {
            get
            {
                string newpath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia", "ServiceManager", "Logs", Filename);

                // If today's file already exists, its folders must exist too, so the directory
                // checks are skipped.
                if (File.Exists(newpath)) return newpath;

                // Otherwise create the CylaLia, ServiceManager and Logs folders one level at a
                // time, so the file can be created.
                newpath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia");
                if (!Directory.Exists(newpath)) Directory.CreateDirectory(newpath);
                
                newpath = System.IO.Path.Combine(newpath, "ServiceManager");
                if(!Directory.Exists(newpath))Directory.CreateDirectory(newpath);
                
                newpath = System.IO.Path.Combine(newpath, "Logs");
                if (!Directory.Exists(newpath)) Directory.CreateDirectory(newpath);
                
                newpath = System.IO.Path.Combine(newpath,Filename);

                return newpath;
            }


        }

        public static void LogEx(Exception ex, string msg = "")
        {
            // File.AppendText creates the file when it is missing, and the using block flushes and
            // closes it after every entry.
            using (StreamWriter outputFile = File.AppendText(Filepath))
            {
                // The "\n" inside the text and the line break from WriteLine together leave a
                // blank line after the header.
                outputFile.WriteLine(string.Format("Exception at: {0}\n", DateTime.Now));
                if (ex.ToString() != "") outputFile.WriteLine(ex.ToString());
                if (msg != "") outputFile.WriteLine(msg);
                outputFile.WriteLine();
                // The inner exception is written again after its own separator line, so it stands
                // out from the main trace.
                if (ex.InnerException != null)
                {
                    outputFile.WriteLine("/////////////Inner Exception////////////////");
                    outputFile.WriteLine(ex.InnerException.ToString());
                    outputFile.WriteLine();
                }

            }
        }

        /// <summary>
        /// An empty msg is skipped, but a null msg is passed to WriteLine, which writes only a line
        /// break.
        /// </summary>
        public static void LogTrace(string msg)
        {
            using (StreamWriter outputFile = File.AppendText(Filepath))
            {
                outputFile.WriteLine(string.Format("Trace at {0}", DateTime.Now));
                if (msg != "") outputFile.WriteLine(msg);
                outputFile.WriteLine();
            }
        }

    }
}
