using System;
using System.IO;

namespace Beltara.Scope.Applications.Common.Utils
{
    public class DebugTraceListener : System.Diagnostics.TraceListener
    {
        /// <summary>
        /// 5 MiB, which is 5,242,880 bytes. The check happens before each line, so a file can
        /// exceed this by one line.
        /// </summary>
        private const int LOG_FILE_SIZE_LIMIT = 1024 * 1024 * 5;
        private string mLogFileName;
        StreamWriter mTraceWriter;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileName">File to which the logs are sent</param>
        public DebugTraceListener(String fileName)
        {
            mLogFileName = fileName;
            CreateFileStream();
        }

        private void CreateFileStream()
        {
            // Create log folder if it doesn't exist
            if (!Directory.Exists(Path.GetDirectoryName(mLogFileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(mLogFileName));
            }

            // Opens in append mode and flushes every line, so the log survives a crash. The header
            // ties counter ticks to seconds: ticks divided by frequency.
            mTraceWriter = new StreamWriter(mLogFileName, true);
            mTraceWriter.AutoFlush = true;
            mTraceWriter.WriteLine("frequency=" + DebugPerformanceMonitor.Frequency + ", current_count=" + DebugPerformanceMonitor.Count);
        }

        /// <summary>
        /// Partial writes are dropped. Only whole lines from WriteLine reach the file.
        /// </summary>
        public override void Write(string value)
        {
        }

        /// <summary>
        /// Writes a line of text to the file (only if the
        /// text file writer has been created)
        /// </summary>
        /// <param name="value"></param>
        public override void WriteLine(string value)
        {
            // Check if the text writer exist and can be written to
            if (mTraceWriter != null && mTraceWriter.BaseStream.CanWrite)
            {
               if (NeedRollOver())
                {
                    RollOverLogsAndResetStream();
                }

                mTraceWriter.WriteLine(value);
            }
        }

        /// <summary>
        /// Closes the stream and performs a RollOverLogs operation.
        /// This is to be called when the filestream is heavier than the permitted limit
        /// </summary>
        private void RollOverLogsAndResetStream()
        {
            // The writer must be closed before its file can be moved.
            mTraceWriter.Close();
            RollOverLogs(mLogFileName);
            CreateFileStream();
        }

        /// <summary>
        /// Performs the 3-level RollOver log operation
        /// </summary>
        /// <param name="filename"></param>
        public static void RollOverLogs(String filename)
        {
            // The order runs from oldest to newest so that no copy overwrites one not yet moved,
            // because File.Move fails if the target exists. Any error is swallowed, so logging
            // continues without rolling.
            try
            {
                // Logic: (Current log is filename)
                // Step 1: Create log copy filename.1 (Current Log -> Log copy 1)
                // Step 2: Create log copy filename.2 (Copy 1 -> Copy 2)
                // Step 3: Create log copy filename.3 (Copy 2 -> Copy 3)
                // (Note: steps need to be in this sequence only)

                // Delete the oldest log copy (filename.3)
                string trace_log_3 = filename + ".3";
                if (File.Exists(trace_log_3))
                {
                    File.Delete(trace_log_3);
                }
                
                // Move the Copy 2 log (filename.2) to Copy 3 log (filename.3)
                string trace_log_2 = filename + ".2";
                if (File.Exists(trace_log_2))
                {
                    File.Move(trace_log_2, trace_log_3);
                }
                // Move the Copy 1 log (filename.1) to Copy 2 log (filename.2)
                string trace_log_1 = filename + ".1";
                if (File.Exists(trace_log_1))
                {
                    File.Move(trace_log_1, trace_log_2);
                }
                // Move the Current log (filename) to Copy 1 log (filename.1)
                if (File.Exists(filename))
                {
                    File.Move(filename, trace_log_1);
                }
            }
            catch (Exception)
            {
            }
        }

        private bool NeedRollOver()
        {
            if (mTraceWriter.BaseStream.Length > LOG_FILE_SIZE_LIMIT)
            {
                return true;
            }            
            return false;
        }

        /// <summary>
        /// Releases the file so a later roll-over or restart can move it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mTraceWriter != null)
                {
                    mTraceWriter.Close();
                    mTraceWriter = null;
                }
            }
        }

        public override void Close()
        {
            if (mTraceWriter != null)
            {
                mTraceWriter.Close();
                mTraceWriter = null;
            }

            base.Close();
        }
    }
}
