using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace XRayOffice
{
    /// <summary>
    /// static Class
    /// Programs start class which a static Main Method to clarify the entry point of the
    /// Application. Encapsulates the XRayOffice-Object to have more easy know, how to restart
    /// the application, if it would be necessary
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point of the Application
        /// </summary>
        /// <param name="astrArguments">programm arguments</param>
        [STAThread]
        public static void Main(string[] astrArguments)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            StartUp su = new StartUp(astrArguments);
        }

        /// <summary>
        /// Event-Handle for uncatched and not managed Exceptions
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">EventArgs to get the Exception-Context</param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exc = (Exception)e.ExceptionObject;
            EventLog eventLog = new EventLog();
            eventLog.Source = "XRayOffice";
            eventLog.WriteEntry(exc.ToString());
        }
    }
}
