/*
 * Application-wide logger reached through getInstance, which creates the single instance and its
 * tray NotifyIcon. The public Write overloads collect the caller's assembly and a "Class.Method
 * Line n" name, then pass everything to the private Write. That method filters by the configured
 * level, shows a tray balloon, appends to a per-day file under a lock, and hands the ILogInfo to
 * the status form and ShowMsgBox. Behaviour is controlled by "errorlog/..." keys in
 * SettingsManager, read again on each call, and a timer prunes old files in the log directory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Collections;
using System.Reflection;
using XRayOffice.Messaging;
using System.Collections.Generic;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.Properties;
using XRayOfficeCore.Resources;
using System.Threading;
using System.Timers;

namespace XRayOfficeCore
{
	public class Logger
	{
		private Logger()
		{
			s_lockObj = new ArrayList();

			// DeleteLog runs once right away, then every 1,000,000 ms (about 16.7 minutes) on a
			// thread-pool thread, since this is a System.Timers timer.
			tmrDeleteLog = new System.Timers.Timer();
			tmrDeleteLog.Elapsed += tmr_Elapsed;
			DeleteLog();
			tmrDeleteLog.Interval = 1000000;
			tmrDeleteLog.Start();

			// This only names the "errorlog" and "errorlog/messagebox" setting nodes for display;
			// their values are read later by key.
			SettingsManager.getInstance().GetSettingStructureElement("errorlog").DisplayName = "Log";
			SettingStructureElement settingStructureElementMessagebox = SettingsManager.getInstance().GetSettingStructureElement("errorlog/messagebox");
			settingStructureElementMessagebox.DisplayName = Properties.Resources.logging_msgbox;

			// Exceptions sent as the "LogThisError" message arrive at OnLogThisError.
			Messenger.getInstance().Register(this, new MessageAbo(OnLogThisError), "LogThisError");
		}

		~Logger()
		{
			try
			{
				if(s_notify != null)
				{
					s_notify.Icon = null;
					s_notify.Visible = false;
					s_notify = null;
				}
			}
			catch
			{}
		}
		#region Member
		private static Logger s_logger;
		private static DateTime s_dateStart;

		/// <summary>
		/// Guards the balloon, trace and file-append section of the private Write; ShowMsgBox locks
		/// s_logger instead.
		/// </summary>
		private static ArrayList s_lockObj;
		private IExceptionTranslator _exceptionTrans;
		private static NotifyIcon s_notify;

		/// <summary>
		/// Set by a non-UI thread in ShowMsgBox while it waits; cleared by the UI-thread call once
		/// the box closes or is skipped.
		/// </summary>
		private bool _bWaitForMsgBox;

		private static bool s_bTimeLog_Enabled;
		private static System.Timers.Timer tmrDeleteLog;
		#endregion

		#region Properties
		public IExceptionTranslator ExceptionTranslator
		{
			get { return _exceptionTrans; }
			set { _exceptionTrans = value; }
		}

		public LogType Logtype
		{
			get
			{
				// Minimum type written to the file and announced, compared by the enum's integer
				// value; the fallback is Error.
				return SettingsManager.getInstance().GetValue<LogType>("errorlog/file/loglevel", LogType.Error, "Level", Properties.Resources.cmt_logtype);
			}
		}

		public string LogPath
		{
			get
			{
				// If an exception occurs, the value held so far is returned: empty if the setting
				// read failed, or the undated setting if splitting the path failed.
				string strRet = string.Empty;
				try
				{
					string strDefaultLogPath = string.Empty;
					if(RessourceManager.getInstance().ConfigFile != null)
					{
						// The default has no separator, so an AppName of "App" gives "Applog.txt"
						// with no directory, which sends the file to the Settingspath "Log" folder
						// below.
						strDefaultLogPath = RessourceManager.getInstance().ConfigFile.AppSection.AppName;
					}
					strRet = SettingsManager.getInstance().GetValue<string>("errorlog/file/logpath", strDefaultLogPath + "log.txt", Properties.Resources.cmt_logPathDisplay, Properties.Resources.cmt_logpath);

					// The file name gets a date prefix, so "/var/log/app.txt" on 5 March 2024
					// becomes "/var/log/240305_app.txt" and a new file starts each day.
					string strFileName = DateTime.Now.ToString("yyMMdd") + "_" + Path.GetFileName(strRet);
					string strDirLog = Path.GetDirectoryName(strRet);

					if(string.IsNullOrEmpty(strDirLog))
					{
						strDirLog = Path.Combine(SettingsManager.getInstance().Settingspath, "Log");
					}
					// Checked on every read, so a deleted log folder is recreated by the next
					// write.
					if(!System.IO.Directory.Exists(strDirLog))
					{
						System.IO.Directory.CreateDirectory(strDirLog);
					}
					strRet = Path.Combine(strDirLog, strFileName);
				}
				catch(System.Exception)
				{
				}
				return strRet;
			}
		}
		public bool Fullexception
		{
			get
			{
				// Falls back to true. True writes ex.ToString(), with stack trace and inner
				// exceptions; false writes only the Message.
				return SettingsManager.getInstance().GetValue<bool>("errorlog/file/fullexception", true, Properties.Resources.cmt_fullexceptionDisplay, Properties.Resources.cmt_fullexception);
			}
		}
		public bool TimeLog_Enabled
		{
			get
			{
				return s_bTimeLog_Enabled;
			}
			set
			{
				s_bTimeLog_Enabled = value;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Lazy creation without locking. The NotifyIcon is made after the constructor returns, so
		/// s_notify is still null while the constructor runs.
		/// </summary>
		public static Logger getInstance()
		{
			if(s_logger == null)
			{
				s_logger = new Logger();
				s_notify = new NotifyIcon();
				s_notify.Icon = Icons.XRayOfficeIcon;
				// ~Logger hides the icon; the icon's own finalizer would run after the display has
				// closed and, after a balloon, end the process on Mono.
				GC.SuppressFinalize(s_notify);
			}

			return s_logger;
		}
		private void OnLogThisError(object sender, object args)
		{
			// Payloads that are not exceptions are ignored, and COM objects already released are
			// skipped silently.
			if(args is Exception)
			{
				Exception logException = (Exception)args;
				if(logException is System.Runtime.InteropServices.InvalidComObjectException)
				{
					return;
				}

				if(logException.InnerException == null)
				{
					s_logger.Write(logException, LogType.Fatal);
				}
				else
				{
					// Logs the inner chain without the outer exception: for A wrapping B wrapping
					// C, only B and C are written, both as Fatal.
					for(Exception ex = logException; ex.InnerException != null; ex = ex.InnerException)
					{
						s_logger.Write(ex.InnerException, LogType.Fatal);
					}
				}
			}
		}

		private void tmr_Elapsed(object sender, ElapsedEventArgs e)
		{
			DeleteLog();
		}

		public void SetNotifyText(string strText, string strCaption, ToolTipIcon ttIcon)
		{
			try
			{
				// Shows a caller-chosen text, caption and icon when "errorlog/file/usenotifyicon"
				// is on, falling back to on.
				if(SettingsManager.getInstance().GetValue<bool>("errorlog/file/usenotifyicon", true, Properties.Resources.cmt_usenotifyDisplay, Properties.Resources.cmt_usenotify))
				{
					s_notify.Icon = Icons.XRayOfficeIcon;
					// Text is cut to 61 characters plus "..", 63 in all, the NotifyIcon.Text
					// limit; a 100-character text shows its first 61 characters.
					if(strText.Length > 63)
					{
						s_notify.Text = strText.Substring(0, 61) + "..";
					}
					else
					{
						s_notify.Text = strText;
					}
					s_notify.Visible = true;
					s_notify.BalloonTipText = s_notify.Text;
					ToolTipIcon myicon = ttIcon;

					s_notify.ShowBalloonTip(SettingsManager.getInstance().GetValue<int>("errorlog/file/notifyicondelay", 10, Properties.Resources.cmt_notifyicondelayDisplay, Properties.Resources.cmt_notifyicondelay), strCaption, s_notify.Text, myicon);
				}
			}
			catch(Exception ex)
			{
				// Failures are logged at Info, which passes through Write and may try the balloon
				// again.
				Logger.getInstance().Write(ex, LogType.Info);
			}
		}
		/// <summary>
		/// Core of all logging. The level check gates only the balloon, the trace output and the
		/// file; DoLogInfoPrivate runs for every call.
		/// </summary>
		private void Write(string strAssembly, string strObjName, string strMessage, LogType messageType, Exception ex, ILogInfo logInfo)
		{
			// If no LogInfo exist, create new one.
			if(logInfo == null)
			{
				logInfo = new LogInfo(strMessage, messageType);
			}

			// Record layout: the type name, then "timestamp: assembly/object", then the message,
			// each on its own CRLF-separated line.
			string strText = string.Format("{4}\r\n{0}: {1}/{2}\r\n{3}",
										 DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss,ms"),
										 strAssembly,
										 strObjName,
										 strMessage,
										 messageType.ToString());

			if(ex == null)
			{
				// Below, only ex.Message is used, as the balloon text.
				ex = new Exception(strMessage);
			}
			// Integer comparison, so the numeric order of the LogType values decides which types
			// pass.
			if((int)messageType >= (int)Logtype)
			{
				lock(s_lockObj)
				{
					if(SettingsManager.getInstance().GetValue<bool>("errorlog/file/usenotifyicon", true, Properties.Resources.cmt_usenotifyDisplay, Properties.Resources.cmt_usenotify) && messageType != LogType.System)
					{
						if(s_notify == null)
						{
							// Returning here also skips the file append and DoLogInfoPrivate.
							return;
						}
						s_notify.Icon = Icons.XRayOfficeIcon;
						if(ex.Message.Length > 63)
						{
							s_notify.Text = ex.Message.Substring(0, 61) + "..";
						}
						else
						{
							s_notify.Text = ex.Message;
						}
						s_notify.Visible = true;
						s_notify.BalloonTipText = s_notify.Text;
						ToolTipIcon myicon = ToolTipIcon.None;
						// Debug and Info map to Info, Warn to Warning, Error and Fatal to Error;
						// any other type keeps None.
						switch(messageType)
						{
							case LogType.Debug:
							case LogType.Info:
								myicon = ToolTipIcon.Info;
								break;
							case LogType.Warn:
								myicon = ToolTipIcon.Warning;
								break;

							case LogType.Error:
							case LogType.Fatal:
								myicon = ToolTipIcon.Error;
								break;
						}
						s_notify.ShowBalloonTip(XRayOfficeCore.Configuration.SettingsManager.getInstance().GetValue<int>("errorlog/file/notifyicondelay", 10), strObjName, s_notify.Text, myicon);
					}

					// "errorlog/file/debugout" falls back to off; when on, "object message" also
					// goes to the Trace listeners.
					if(XRayOfficeCore.Configuration.SettingsManager.getInstance().GetValue<bool>("errorlog/file/debugout", false, Properties.Resources.cmt_debugoutDisplay, Properties.Resources.cmt_debugout))
					{
						System.Diagnostics.Trace.WriteLine(string.Format(@"{0} {1}", strObjName, strMessage));
					}
					// Opens in append mode and closes after each record; Encoding.ASCII turns
					// non-ASCII characters into '?'.
					StreamWriter sw = new StreamWriter(LogPath, true, Encoding.ASCII);
					sw.WriteLine(strText);
					sw.WriteLine();
					sw.Close();
				}
			}
			DoLogInfoPrivate(logInfo);
		}
		/// <summary>
		/// Logs a plain message. LoggerExceptionString is sent only when the message passed the
		/// level filter, and any exception is swallowed.
		/// </summary>
		public void Write(string strMessage, LogType messageType)
		{
			try
			{
				// The assembly of the method that called this overload.
				string strAssembly = Assembly.GetCallingAssembly().FullName;
				string strObjName = qualifiedObjName();
				this.Write(strAssembly, strObjName, strMessage, messageType, null, null);

				if((int)messageType >= (int)Logtype)
				{
					Messenger.getInstance().SendMessage(this, "LoggerExceptionString", strMessage);
				}
			}
			catch(System.Exception)
			{ }
		}
		public void Write(Exception ex, LogType messageType)
		{
			// Delegates with an empty message, so only the exception's own texts are logged.
			this.Write(ex, string.Empty, messageType);
		}
		public void Write(Exception ex, string strMessage, LogType messageType)
		{
			try
			{
				string strAssembly = Assembly.GetCallingAssembly().FullName;
				string strType = string.Empty;
				// qualifiedObjName names the caller of the public Write overloads.
				string strObjName = qualifiedObjName();
				// Parts are joined by CRLF in this order: the caller's message, the translator's
				// text, memory figures for an OutOfMemoryException, then the exception text.
				List<string> lstMsgs = new List<string>();

				if(strMessage != null && strMessage.Length > 0)
				{
					lstMsgs.Add(strMessage);
				}

				if(ex != null)
				{
					strType = string.Empty;
					string strTranslated = string.Empty;
					if(this.ExceptionTranslator != null)
					{
						strTranslated = this.ExceptionTranslator.Translate(ex);

						if(strTranslated != null && strTranslated != string.Empty)
						{
							lstMsgs.Add(strTranslated);
						}
					}

					if(ex is OutOfMemoryException)
					{
						Process pr = Process.GetCurrentProcess();
						// Byte counts divided by 1024 give kilobytes rounded to two places;
						// 1,536,000 bytes is shown as 1500.
						decimal nMWS = Math.Round(Convert.ToDecimal(pr.WorkingSet64) / 1024, 2);		// physical memory
						decimal nMPMS = Math.Round(Convert.ToDecimal(pr.PagedMemorySize64) / 1024, 2);	// paged memory
						decimal nMPMS64 = Math.Round(Convert.ToDecimal(pr.PrivateMemorySize64) / 1024, 2);	// private memory
						decimal nMVMS = Math.Round(Convert.ToDecimal(pr.VirtualMemorySize64) / 1024, 2);	// virtual memory 

						lstMsgs.Add("ThreadCount: " + pr.Threads.Count);
						lstMsgs.Add("HandleCount: " + pr.HandleCount);
						lstMsgs.Add("WorkingSet: " + nMWS);
						lstMsgs.Add("PagedMemorySize: " + nMPMS);
						lstMsgs.Add("PrivateMemorySize: " + nMPMS64);
						lstMsgs.Add("VirtualMemorySize: " + nMVMS);
					}

					if(this.Fullexception == true)
					{
						lstMsgs.Add(ex.ToString());
					}
					else
					{
						lstMsgs.Add(ex.Message);
					}
				}
				string strValues = string.Join("\r\n", lstMsgs.ToArray());
				this.Write(strAssembly, strObjName, strValues, messageType, ex, null);

				if((int)messageType >= (int)Logtype)
				{
					Messenger.getInstance().SendMessage(this, "LoggerExceptionString", ex.Message);
				}
			}
			catch(System.Exception)
			{ }
		}
		public void Write(ILogInfo logInfo)
		{
			try
			{
				string strAssembly = Assembly.GetCallingAssembly().FullName;
				string strObjName = qualifiedObjName();
				// Passes the caller's ILogInfo on, so the status form and the message box receive
				// that same object.
				this.Write(strAssembly, strObjName, logInfo.LogText, logInfo.Typ, new Exception(logInfo.LogText), logInfo);

				if((int)logInfo.Typ >= (int)Logtype)
				{
					Messenger.getInstance().SendMessage(this, "LoggerExceptionString", logInfo.LogText);
				}
			}
			catch(System.Exception)
			{ }
		}
		private void DoLogInfoPrivate(ILogInfo logInfo)
		{
			// The status form receives every entry regardless of level; the message box applies
			// its own filter.
			if(RessourceManager.getInstance().StatusForm != null)
			{
				RessourceManager.getInstance().StatusForm.AddLogInfo(logInfo);
			}
			ShowMsgBox(logInfo);
		}
		private void ShowMsgBox(ILogInfo logInfo)
		{
			try
			{
				Form frmMain = RessourceManager.getInstance().XRayOfficeMainForm;
				if(frmMain == null)
				{
					return;
				}

				// Early exit before any marshalling: types below the message-box level (fallback
				// Fatal) and System are never shown.
				if(logInfo.Typ < SettingsManager.getInstance().GetValue<LogType>("errorlog/messagebox/loglevel", LogType.Fatal, Properties.Resources.logging_msgbox_level, Properties.Resources.logging_msgbox_level_desc) || logInfo.Typ == LogType.System) return;

				if(frmMain.InvokeRequired)
				{
					// The worker re-enters this method on the UI thread and pumps events in 10 ms
					// steps until that call's finally clears the flag, so it stays blocked until
					// the box is closed.
					_bWaitForMsgBox = true;
					frmMain.BeginInvoke((ThreadStart)delegate { ShowMsgBox(logInfo); });
					while(_bWaitForMsgBox)
					{
						System.Windows.Forms.Application.DoEvents();
						Thread.Sleep(10);
					}
				}
				else
				{
					try
					{
						// Serialises boxes on the UI thread; this is a different lock from
						// s_lockObj.
						lock(Logger.s_logger)
						{
							if(logInfo != null)
							{
								// The level is checked again here, together with
								// "errorlog/messagebox/enable" (fallback on).
								if(SettingsManager.getInstance().GetValue<bool>("errorlog/messagebox/enable", true) &&
								   logInfo.Typ >= SettingsManager.getInstance().GetValue<LogType>("errorlog/messagebox/loglevel", LogType.Fatal, Properties.Resources.logging_msgbox_level, Properties.Resources.logging_msgbox_level_desc) &&
								   logInfo.Typ != LogType.System)
								{
									MessageBoxIcon mbI = MessageBoxIcon.Information;
									// Warn maps to Warning, Error and Fatal to Error, and
									// everything else to Information.
									switch(logInfo.Typ)
									{
										case LogType.Debug:
											mbI = MessageBoxIcon.Information;
											break;
										case LogType.Info:
											mbI = MessageBoxIcon.Information;
											break;
										case LogType.Warn:
											mbI = MessageBoxIcon.Warning;
											break;
										case LogType.Error:
											mbI = MessageBoxIcon.Error;
											break;
										case LogType.Fatal:
											mbI = MessageBoxIcon.Error;
											break;
										case LogType.System:
											mbI = MessageBoxIcon.Information;
											break;
									}
									MessageBox.Show(frmMain, logInfo.LogText, string.Empty, MessageBoxButtons.OK, mbI, MessageBoxDefaultButton.Button1);
									_bWaitForMsgBox = false;
								}
							}
						}
					}
					finally
					{
						// Clears the flag even when no box is shown or Show throws, which releases
						// a waiting worker.
						_bWaitForMsgBox = false;
					}
				}
			}
			catch
			{

			}
		}
		public void TimeLogFirstEntry(string strMessage)
		{
			// Clearing the start makes the following TimeLog take the current moment as zero, so
			// the first entry shows about 0 ms.
			s_dateStart = new DateTime();
			TimeLog(strMessage);
		}
		public void TimeLog(string strMessage)
		{
			if(s_bTimeLog_Enabled)
			{
				// Wenn noch kein Startdatum vorhanden ist, dann nutzen wir das aktuelle Datum
				if(s_dateStart == new DateTime())
				{
					s_dateStart = DateTime.Now;
				}

				// Zeitverlauf für Daten
				TimeSpan ts = DateTime.Now.Subtract(s_dateStart);

				// Written through the private Write as Debug, with "TimeLog" as the assembly, so
				// it obeys the file level; 1500 ms after the start it reads "1500: loaded".
				double dblTotalms = ts.TotalMilliseconds;
				Write("TimeLog", qualifiedObjName(), dblTotalms.ToString() + ": " + strMessage, LogType.Debug, new Exception(strMessage), null);
			}
		}
		public void ResetStartTime()
		{
			// The next TimeLog restarts the clock from that moment.
			s_dateStart = new DateTime();
		}
		public void ShowTodaysLog()
		{
			try
			{
				{
					// This is today's file only, because LogPath carries today's date prefix.
					string sFile = LogPath;

					if(File.Exists(sFile))
					{
						// Process.Start opens the file with the system's default handler on a
						// separate thread.
						Thread T = new Thread(delegate()
						{
							// An exception on this thread would end the program (no viewer for
							// the file, e.g. no xdg-open on Linux), so it is only logged.
							try { Process.Start(sFile); }
							catch(System.Exception ex) { Logger.getInstance().Write(ex, LogType.Error); }
						});
						T.Start();
					}
				}
			}
			catch(System.Exception ex)
			{
				Logger.getInstance().Write(ex, LogType.Error);
			}
		}
		/// <summary>
		/// Frame 2 skips this method and its direct caller, and the Write overloads that hand on
		/// to that one are skipped too; the line number is 0 when no PDB is available.
		/// </summary>
		private String qualifiedObjName()
		{
			string strQualifiedObject = null;
			StackTrace st = new StackTrace(true);
			int nFrame = 2;
			while(st.GetFrame(nFrame).GetMethod().DeclaringType == typeof(Logger) && st.GetFrame(nFrame).GetMethod().Name == "Write")
				nFrame++;
			StackFrame sf = st.GetFrame(nFrame);

			string strMethod = sf.GetMethod().Name;
			strQualifiedObject = sf.GetMethod().DeclaringType.Name;
			string strFileName = sf.GetFileName();
			string strLine = sf.GetFileLineNumber().ToString();

			strQualifiedObject = string.Format("{0}.{1} Line {2}", strQualifiedObject, strMethod, strLine);
			return strQualifiedObject;
		}
		private void DeleteLog()
		{
			try
			{
				FileInfo fi = new FileInfo(this.LogPath);
				// Zero, the fallback, turns pruning off.
				int nDayCount = SettingsManager.getInstance().GetValue<int>("errorlog/file/deleteafterdays", 0, Properties.Resources.cmt_deletelogDisplay, Properties.Resources.cmt_deletelog);

				if(nDayCount > 0)
				{
					// Every file in the log directory is checked, not only log files: with 7 days
					// set, a file last written 7.2 days ago is deleted. Any failure, such as an
					// empty LogPath, ends pruning silently.
					foreach(FileInfo fiDel in fi.Directory.GetFiles())
					{
						if(DateTime.Now.Subtract(fiDel.LastWriteTime).TotalDays >= nDayCount)
						{
							fiDel.Delete();
						}
					}
				}
			}
			catch(System.Exception)
			{
			}
		}
		#endregion
	}
}
