/*
 * Collects log lines in a static in-memory list and appends them all to a text file in the temp
 * folder when SaveLog is called. Nothing reaches disk before that call.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JalvaLin
{
    public static class Logger
    {
        static String LogFileName = "JalvaLin.txt";
        public static String BeginRegion = "##### BEGIN #####";
        public static String EndRegion = "##### END #####";
        private static List<String> LogList { get; set;}
        
        static Logger()
        {
            LogList = new List<String>();
        }
        public static void Log(String message)
        {
            // A newline is written before each entry, which separates the entries in the file.
            LogList.Add(Environment.NewLine + message);
        }
        public static void LogWithStack(String message)
        {
            LogList.Add(Environment.StackTrace + Environment.NewLine + message);
        }
        // Method appends log to file in temp dir
        public static void SaveLog()
        {
            // The separator goes into the buffer before writing, so it ends each saved batch.
            Log("---------------------------------------");
            // The true argument appends to an existing file instead of overwriting it.
            using (StreamWriter outfile =
            new StreamWriter(GetFilePath(), true))
            {
                foreach (var s in LogList)
                {
                    outfile.Write(s);
                }

                outfile.Close();
            }
        }
        public static String GetFilePath()
        {
            return Path.Combine(DirectoryUtility.TempDir, Logger.LogFileName);
        }
        public static String GetLogFileName()
        {
            return LogFileName;
        }
    }
}
