/*
 * Declares the log-entry contract (an image, a text, a level and a date) and a status form that
 * accepts such entries. It also declares the LogType levels, numbered from Debug at 0 to System at
 * 5.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore
{
    public interface IStatusForm
    {
        void AddLogInfo(ILogInfo info);
    }

    public interface ILogInfo
    {
        Bitmap LogImage { get; }

        string LogText { get; }

        LogType Typ { get; }

        DateTime LogDate { get; }
    }

    public enum LogType : int
    {
        Debug = 0x00,
        Info = 0x01,
        Warn = 0x02,
        Error = 0x03,
        Fatal = 0x04,
        System = 0x05,
        // the same levels under the names other parts use
        ERROR = Error,
        FATAL = Fatal,
        WARNING = Warn,
        SYSTEM = System,
        LOG_ERROR = Error,
        /// <summary>
        /// LOG_EXCEPTION and simple_exception both map to Error, so exceptions do not form a level
        /// of their own.
        /// </summary>
        LOG_EXCEPTION = Error,
        LOG_MESSAGE = Info,
        all = System,
        simple_exception = Error,
    }

}
