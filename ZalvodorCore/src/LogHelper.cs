using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace Zalvodor.Core
{
    /// <summary>
    /// This class's methods are intended to be used once the LogLevel is
    /// set to something other than LogLevel.Off.
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// Messages pass only when their level is no greater than this value, so higher enum values
        /// are more verbose.
        /// </summary>
        public static LogLevel LogLevel { get; set; }
        
        const string LogTemplate = "{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}";
        static object logSyncObject = new object();

        static StreamWriter _logWriter;
        static readonly string LogFilePath=
                             Path.Combine(Environment.GetFolderPath
                             (Environment.SpecialFolder.CommonApplicationData), 
                             @"Priritix Technologies\Zalvodor\ZalvodorUI.log");
        /// <summary>
        /// Runs once, on first use of the class. If it fails, _logWriter stays null and every Log
        /// call silently does nothing for the life of the process.
        /// </summary>
        static LogHelper()
        {
            try
            {
                // Until a caller changes it, only Error messages and anything at or below Error in
                // the enum are written.
                LogLevel = LogLevel.Error;
                
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                bool appendLog = true;
                // Daily rotation: a file created before today is truncated instead of appended to.
                if (File.Exists(LogFilePath) &&
                    File.GetCreationTime(LogFilePath) < DateTime.Today)
                {
                    // If existing log file was created before today, then we 
                    // override it.
                    File.SetCreationTime(LogFilePath, DateTime.Today);
                    appendLog = false;
                }
                
                _logWriter = new StreamWriter(LogFilePath, appendLog);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Failed to create/open log file: {0}.{1}{2}", 
                                       LogFilePath, Environment.NewLine, GetExceptionStackTrace(ex));
                                       
                try
                {
                    // Writing an event log entry can itself throw, for example when the source is
                    // not registered. It is swallowed so the type initializer never fails.
                    EventLog.WriteEntry("Zalvodor", msg, EventLogEntryType.Error, 53);
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes out a string to the log file, prepended with a timestamp.
        /// </summary>
        /// <param name="msg">Tring to write to the log file.</param>
        public static void Log(string msg)
        {
            // Defaults to Debug, so these messages are dropped at the initial Error level.
            Log(LogLevel.Debug, msg);
        }
        
        /// <summary>
        /// Writes out a string to the log file, prepended with a timestamp.
        /// </summary>
        /// <param name="msg">Tring to write to the log file.</param>
        public static void Log(LogLevel logLevel, string msg)
        {
            if (_logWriter == null || msg == null)
                return;
            
            if (logLevel > LogLevel)
                return;
                
            // Writes from several threads share one StreamWriter, so each line is written and
            // flushed under the lock.
            lock(logSyncObject)
            {
                try
                {
                    // The level shows as its first letter only; levels that share an initial
                    // letter look the same in the file.
                    _logWriter.WriteLine(String.Format(LogTemplate,
                                                       DateTime.Now, logLevel.ToString()[0], msg));
                    // Flushing every line keeps the file complete if the process ends abruptly, at
                    // the cost of one write per message.
                    _logWriter.Flush();
                }
                catch { }
            }
        }
        
        /// <summary>
        /// Convenience method to log exception with an additional message. Also, includes
        /// exception data in logged message.
        /// </summary>
        /// <param name="ex">Exception to log.</param>
        /// <param name="msg">Additional text (optional).</param>
        public static void Log(Exception ex, string msg)
        {
            if (_logWriter == null || ex == null)
                return;
            
            string exMsg = GetExceptionStackTrace(ex);
            
            // A null msg logs the stack trace alone. These entries are always at Error level.
            msg = msg != null ? msg + " " + exMsg : exMsg;
            
            Log(LogLevel.Error, msg);
        }

        /// <summary>
        /// Gets the stack trace for the specified exception. Also, includes any
        /// inner exception stack traces as well.
        /// </summary>
        /// <param name="ex">Exception to log.</param>
        /// <returns>Stack trace of this and all inner exceptions.</returns>
        public static string GetExceptionStackTrace(Exception ex)
        {
            StringBuilder buff = new StringBuilder(4096);

            // Exception.ToString already includes inner exceptions. The loop repeats each inner
            // one on its own, together with its Data entries.
            buff.AppendLine(ex.ToString());
            AddExceptionData(buff, ex);
            
            while ((ex = ex.InnerException) != null)
            {
                buff.AppendLine(ex.ToString());
                AddExceptionData(buff, ex);
            }
            return buff.ToString();
        }
        
        private static void AddExceptionData(StringBuilder buff, Exception ex)
        {
            int count = 0;
            
            foreach(object key in ex.Data.Keys)
            {
                // The header is written only when Data has at least one key.
                if (count == 0)
                    buff.AppendLine("Exception Data:"); 
                
                buff.Append("   ").Append(key).Append(": ").Append(ex.Data[key]).AppendLine();
                
                ++count;
            }
        }
        
        public static void LogSystemInfo()
        {
            string servicePack = !string.IsNullOrEmpty(Environment.OSVersion.ServicePack) ? 
                                  Environment.OSVersion.ServicePack : string.Empty;
            
            Log(LogLevel.Always, new string('=', 80));
            Log(LogLevel.Always, "System Information:");
            // GetEntryAssembly returns null when there is no managed entry point, which would
            // throw here.
            Log(LogLevel.Always, "   UI Version:   " + Assembly.GetEntryAssembly().GetName().Version);
            Log(LogLevel.Always, "   OS Version:   " + Environment.OSVersion.Platform + " " + Environment.OSVersion.Version + " " + servicePack);
            Log(LogLevel.Always, "   .Net Version: " + Environment.Version);
            Log(LogLevel.Always, "   Machine Name: " + Environment.MachineName);
            // The closing rule is logged at Debug, so at stricter levels it is dropped while the
            // lines above it are kept.
            Log(new string('-', 80));
        }
        
        /// <summary>
        /// Closes the current log file.
        /// </summary>
        public static void Close()
        {
            try
            {
                // Taken as Log takes it, so a line being written is finished first.
                lock(logSyncObject)
                {
                    if (_logWriter != null)
                    {
                        // Once closed, the writer is not reopened, so later Log calls are ignored.
                        _logWriter.Close();
                        _logWriter = null;
                    }
                }
            }
            catch{}
        }
    }
}
