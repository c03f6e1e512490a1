using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;

namespace Ixtador.Tools
{
    /// <summary>
    /// Static logger with process-wide state. Until Init runs, no output target is set, so messages
    /// go nowhere.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// One lock serialises all three outputs, so lines from different threads never interleave
        /// inside the file.
        /// </summary>
        private static object thisLock = new Object();                                                  // lock of message accumulation


        /// <summary>
        /// Initialize a log object.
        /// </summary>
        /// <param name="logBox">textBox to write log messages to.</param>
        /// <param name="console">If true, display the log messages on console.</param>
        /// <param name="fileName">The name of log file.</param>
        /// <param name="smtp">SMTP server address.</param>
        /// <param name="appName">Name of the application.</param>
        public static void Init(object logBox, bool console, string fileName, string smtp, string appName, string env = "", string cc="")
        {

            // Any object other than a TextBox or null throws InvalidCastException. Null turns
            // text-box output off.
            m_LogBox = (TextBox)logBox;

            // A null or empty name leaves the previous file name in place. On a first call that
            // keeps file logging off.
            if (!string.IsNullOrEmpty(fileName))
            {
                m_FileName = fileName;
                string directory = Path.GetDirectoryName(m_FileName);
                // A bare file name has no directory part, so there is nothing to create.
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory); // ensure the directory exists (but only if we're writing to a file)
            }

            m_Console = console;
            m_Env = env;
            m_CC = cc;
            m_MachineName = System.Environment.MachineName;
        }

        /// <summary>
        /// Log a new entry in the log with "debug" level.
        /// </summary>
        /// <param name="InfoMsg">Text of message</param>
        public static void Debug(string Module, string InfoMsg)
        {
            AddToLog("DEBUG", string.Format("{0} - {1}", Module, InfoMsg));
        }

        public static void Debug(string Str, Type type)
        {
            AddToLog("DEBUG", string.Format("{0} - {1}", type, Str));
        }
        /// <summary>
        /// Log a new entry in the log with "Info" level.
        /// </summary>
        /// <param name="InfoMsg">Text of message</param>
        public static void Info(string InfoMsg)
        {
            AddToLog("INFO", InfoMsg);
        }

        public static void Info(string Module, string InfoMsg)
        {
            AddToLog("INFO", string.Format("{0} - {1}", Module, InfoMsg));
        }

        public static void Info(string Module, string InfoMsg, string InfoMsg2)
        {
            AddToLog("INFO", string.Format("{0} - {1} - {2}", Module, InfoMsg, InfoMsg2));
        }

        public static void Info(string Module, string InfoMsg, string InfoMsg2, string InfoMsg3)
        {
            // The third message goes on its own line.
            AddToLog("INFO", string.Format("{0} - {1} - {2}{3}{4}", Module, InfoMsg, InfoMsg2, Environment.NewLine, InfoMsg3));
        }

        public static void Info(string p, Type type)
        {
            AddToLog("INFO", string.Format("{0} - {1}", type, p));
        }

        public static void Info(char msg)
        {
            AddToLog("INFO", string.Format("{0}", msg));
        }

        /// <summary>
        /// Log a new entry in the log with "Warning" level.
        /// </summary>
        /// <param name="ErrorMsg">Text of message</param>
        public static void Warning(string Module, string ErrorMsg)
        {
            AddToLog("WARNING", string.Format("{0} - {1}", Module, ErrorMsg));
        }
        public static void Warning(string ErrorMsg)
        {
            AddToLog("WARNING", ErrorMsg);
        }
        /// <summary>
        /// Log a new entry in the log with "Warning" level.
        /// </summary>
        /// <param name="p">Text of message</param>
        public static void Warning(string p, Exception exc, Type type)
        {
            AddToLog("WARNING", string.Format("{0} - {1}{2}{3}", type, p, Environment.NewLine, exc.Message));
        }

        public static void Warning(string p, Type type)
        {
            AddToLog("WARNING", string.Format("{0} - {1}", type, p));
        }

        /// <summary>
        /// Log a new entry in the log with "Error" level.
        /// </summary>
        /// <param name="ErrorMsg">Text of message</param>
        public static void Error(string Module, string ErrorMsg)
        {
            AddToLog("ERROR", string.Format("{0} - {1}", Module, ErrorMsg));
        }
        /// <summary>
        /// Log a new entry in the log with "Error" level.
        /// </summary>
        /// <param name="ErrorMsg">Text of message</param>
        public static void Error(string Module, string ErrorMsg, string AddErrorMsg)
        {
            AddToLog("ERROR", string.Format("{0} - {1}{2}{3}", Module, ErrorMsg, Environment.NewLine, AddErrorMsg));
        }
        /// <summary>
        /// Log a new entry in the log with "Error" level.
        /// </summary>
        /// <param name="exc">An exception that generate the error</param>
        public static void Error(string module, Exception exc)
        {
            AddToLog("ERROR", string.Format("{0}{1}{2}", module, Environment.NewLine, exc.Message));
            // The stack trace is a separate WARNING entry. Because the lock is taken per entry,
            // another thread's line can land between the two.
            Warning(exc.StackTrace);
        }
        /// <summary>
        /// Log a new entry in the log with "Error" level.
        /// </summary>
        /// <param name="exc">An exception that generate the error</param>
        public static void Error(string module, Exception exc, Type type)
        {
            AddToLog("ERROR", string.Format("{0} - {1}{2}{3}", type, module, Environment.NewLine, exc.Message));
            Warning(exc.StackTrace);
        }
        /// <summary>
        /// Log a new entry in the log with "Error" level.
        /// </summary>
        /// <param name="exc">An exception that generate the error</param>
        public static void Error(string module, string msg, Exception exc)
        {
            AddToLog("ERROR", string.Format("{0} - {1}{2}{3}", module, msg, Environment.NewLine, exc.Message));
            Warning(exc.StackTrace);
        }

        public static void Error(string p, Type type)
        {
            AddToLog("ERROR", string.Format("{0} - {1}", type, p));
        }

        /// <summary>
        /// Add new line to the log window and/or to the log file.
        /// </summary>
        /// <param name="Level">Log level of the message</param>
        /// <param name="s">Text of the message</param>
        private static void AddToLog(string Level, string s)
        {
            lock (thisLock)
            {
                // first write to the textbox
                if (m_LogBox != null)
                {
                    try
                    {
                        // The time is captured now, so a line queued to the UI thread still shows
                        // when it was logged. The box shows only the time, while the file line has
                        // the full date and time.
                        string logline = String.Format("{2} {0}: {1}", Level, s, DateTime.Now.ToString("HH:mm:ss"));

                        if (m_LogBox.InvokeRequired)
                        {
                            // need to write from UI thread
                            m_LogBox.BeginInvoke(new MethodInvoker(()=>_AddLogToBox(logline)));
                        }
                        else
                        {
                            _AddLogToBox(logline);
                            // Repaints the box at once, even while the UI thread keeps logging.
                            m_LogBox.Update();
                        }
                    }
                    catch (Exception) // writing to the textbox failed, ignore and continue
                    {
                    }
                }
                // then add to log file
                if (m_FileName != "")
                {
                    try
                    {
                        // The file name is recomputed and the file reopened in append mode for
                        // each message, so output rolls to a new file when the day changes.
                        using (StreamWriter sw = new StreamWriter(GetRollingFileName(), true, Encoding.UTF8))
                        {
                            sw.WriteLine(String.Format("{2} {0}: {1}", Level, s, DateTime.Now));
                        }
                    }
                    catch
                    {
                        // A failed file write drops only the file copy; the console copy is still
                        // written.
                        ; //if writing to log file fails then OH WELL....
                    }
                }
                // then add to console
                if (m_Console) Console.WriteLine(string.Format("{0}: {1}", Level, s));
            }
        }

        private static string GetRollingFileName()
        {
            // "logs\tool.txt" becomes "logs\tool-" plus today's date as yyyyMMdd plus ".log". The
            // original extension is always replaced by ".log".
            return Path.Combine(Path.GetDirectoryName(m_FileName), string.Format("{0}-{1}.log", Path.GetFileNameWithoutExtension(m_FileName), DateTime.Now.ToString("yyyyMMdd")).Replace('/', '-'));
        }
        
        private static void _AddLogToBox(string s)
        {
            if (m_LogBox != null)
            {
                // New lines are prepended, so keeping the first 14000 characters keeps the newest
                // entries. Trimming well below the 15000 limit means it does not run on every
                // call.
                if (m_LogBox.Text.Length > 15000)
                {
                    m_LogBox.Text = m_LogBox.Text.Substring(0, 14000);
                }
                // Newest entry at the top.
                m_LogBox.Text = s + Environment.NewLine + m_LogBox.Text;
            }
        }

        private delegate void stringDelegate(string text);
        private static TextBox m_LogBox = null;
        private static string m_FileName = "";
        private static bool m_Console = false;
        private static string m_Env = "";
        private static string m_CC = "";
        public static string m_MachineName = "";
    }
}
