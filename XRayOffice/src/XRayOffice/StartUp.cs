/*
 * Starts the desktop application from its constructor: it picks a settings file and loads it,
 * fills in missing App attributes and a KillServices section, and saves the file if anything was
 * added. It may refuse to run when another process of the same name exists, and it stops listed
 * services and kills listed processes when a KillServices section is already present. When admin
 * login is on, it relaunches the same executable under stored credentials with ADMINSTART
 * appended. Only a process that already carries ADMINSTART, or runs without admin login, creates
 * and runs the main form, and errors are shown or logged here instead of reaching the caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.ServiceProcess;
using XRayOfficeCore;
using XRayOfficeCore.Configuration;


namespace XRayOffice
{
    /// <summary>
    /// Class to physically start the application. it encapsulates the startup process 
    /// to have more flexibility on startup 
    /// </summary>
    public class StartUp
    {
        /// <summary>
        /// Folder holding UserLogin.dat. It defaults to a fixed subfolder of the common application
        /// data folder and is replaced when the App node has a Settingspath attribute, which is
        /// combined with the same base folder.
        /// </summary>
        private String _strDirectory = null;
        /// <summary>
        /// Caption for the error message boxes; it stays null unless the App node has an AppName
        /// attribute, so an error raised before that point shows no caption.
        /// </summary>
        private String _strAppName   = null;

        /// <summary>
        /// Ctor. must have a array of string which would be the program arguements
        /// </summary>
        /// <param name="astrArgs">program arguments</param>
        public StartUp(String[] astrArgs)
        {
            // Declared outside the try so the InvalidOperationException handler can check whether
            // the form was built and asked to quit.
            XRayOffice frmOffice = null;
            // Kept outside the try so the Win32Exception handler can delete the stored login file.
            String     strUserFile = String.Empty;
            _strDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Bravavex MELTEFEN");
            Boolean boolUseAdminLogin   = false;
            Boolean boolSingleInstance  = false;
            
            try
            {
                String strFileName = GetSettingsFileName(astrArgs);
                XRayOfficeConfigFile xmlSettings = new XRayOfficeConfigFile();
                xmlSettings.Load(strFileName);
                XmlNode xmlNodeApp = xmlSettings.SelectSingleNode("XRayOffice/App");
                // Set whenever a default is written into the document, so the file is saved once,
                // after all defaults are in place.
                Boolean boolSettingSave = false;
                if (xmlNodeApp != null)
                {
                    if (xmlNodeApp.Attributes["Settingspath"] != null)
                    {
                        _strDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), xmlNodeApp.Attributes["Settingspath"].Value);
                    }
                    if (xmlNodeApp.Attributes["useAdminLogin"] != null)
                    {
                        // TryParse leaves false on an unparsable value, so anything other than a
                        // boolean string keeps admin login off.
                        Boolean.TryParse(xmlNodeApp.Attributes["useAdminLogin"].Value, out boolUseAdminLogin);
                    }
                    else
                    {
                        ((XmlElement)xmlNodeApp).SetAttribute("useAdminLogin", "false");
                        boolSettingSave = true;
                    }
                    if (xmlNodeApp.Attributes["SingleInstance"] != null)
                    {
                        Boolean.TryParse(xmlNodeApp.Attributes["SingleInstance"].Value, out boolSingleInstance);
                    }
                    else
                    {
                        ((XmlElement)xmlNodeApp).SetAttribute("SingleInstance", "false");
                        boolSettingSave = true;
                    }
                    if (xmlNodeApp.Attributes["AppName"] != null)
                    {
                        _strAppName = xmlNodeApp.Attributes["AppName"].Value;
                    }
                }
                if (boolSingleInstance)
                {
                    String strProcessName = Process.GetCurrentProcess().ProcessName;
                    // The result includes the current process, so more than one entry means
                    // another instance with this process name is already running.
                    Process[] processes = Process.GetProcessesByName(strProcessName);
                    if (processes.Length > 1)
                    {
                        // close down the Application. Another instance has started already.
                        MessageBox.Show(String.Format(Properties.Resources.strProcessStarted, strProcessName));
                        // Returning from the constructor ends startup without building the form.
                        return;
                    }

                }
                // An existing KillServices section is acted on at once; when it is missing, an
                // empty section with one process and one service child is added after the App
                // node, and nothing is stopped on this run.
                if (xmlSettings.SelectSingleNode("XRayOffice/KillServices") != null)
                {
                    StopServices(xmlSettings);
                }
                else
                {
                    XmlElement xmlNewNode = xmlSettings.CreateElement("KillServices");
                    xmlNodeApp.ParentNode.InsertAfter(xmlNewNode, xmlNodeApp);

                    XmlElement xmlNewChildNodeService = xmlSettings.CreateElement("service");
                    XmlElement xmlNewChildNodeProcess = xmlSettings.CreateElement("process");
                    xmlNewNode.AppendChild(xmlNewChildNodeProcess);
                    xmlNewNode.AppendChild(xmlNewChildNodeService);
                    boolSettingSave = true;
                }
                if (boolSettingSave)
                {
                    // Saves to the same path the settings were loaded from.
                    xmlSettings.Save(strFileName);
                }

                String strPassword = String.Empty;
                // The path is built even without admin login so the Win32Exception handler can
                // find the file.
                strUserFile = Path.Combine(_strDirectory, "UserLogin.dat");
                if (boolUseAdminLogin)
                {
                    // look for the default directory

                    if (!Directory.Exists(_strDirectory))
                    {
                        Directory.CreateDirectory(_strDirectory);
                    }
                    // Prompts for and stores credentials on first use, otherwise reads them back;
                    // the user name comes back through strPassword.
                    SecureString strInitAdminPassword = GetUserInformation(strUserFile, out strPassword);

                    // A null result means a prompt was left empty, so startup stops here.
                    if (strInitAdminPassword == null)
                    {
                        return;
                    }

                    ProcessStartInfo processInfo = null;
                    // ADMINSTART as the last argument marks the relaunched process; without it
                    // this process starts a copy of itself under the stored account and exits, and
                    // the copy skips this block and shows the form.
                    if (astrArgs.Length == 0 || astrArgs[astrArgs.Length - 1] != "ADMINSTART")
                    {
                        String strStartArgument = String.Empty;
                        if (astrArgs.Length > 0)
                        {
                            // Only the first argument, the settings path, is passed on, quoted so
                            // spaces survive: args ["C:\My Settings.xml"] give "C:\My
                            // Settings.xml" ADMINSTART.
                            strStartArgument = "\"" + astrArgs[0] + "\" ADMINSTART";
                        }
                        else
                        {
                            strStartArgument = "ADMINSTART";
                        }

                        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetCallingAssembly();
                        String strAssemblyLocation = assembly.Location;

                        processInfo = new ProcessStartInfo(strAssemblyLocation, strStartArgument);
                        processInfo.UserName = strPassword;
                        // Starting a process with a user name and password requires
                        // UseShellExecute to be false.
                        processInfo.UseShellExecute = false;
                        processInfo.Password = strInitAdminPassword;

                        Process.Start(processInfo);
                        return;
                    }
                }

                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                frmOffice = new XRayOffice(strFileName);
                // The form can ask to quit while it is being constructed; in that case the message
                // loop is never started.
                if (frmOffice.QuitApplicationAtStartUp)
                {
                    System.Windows.Forms.Application.Exit();
                }
                else
                {
                    System.Windows.Forms.Application.Run(frmOffice);
                }
            }
            catch (Win32Exception e)
            {
                // With native error code 1326 the stored login file is deleted, so the next start
                // asks for user name and password again; the message is shown in every case.
                if (e.NativeErrorCode == 1326)
                {
                    if (File.Exists(strUserFile))
                    {
                        File.Delete(strUserFile);
                    }
                }
                MessageBox.Show(e.Message, _strAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InvalidOperationException e)
            {
                // The error is logged unless the form exists and asked to quit at startup, in
                // which case it is dropped.
                if (frmOffice == null || !frmOffice.QuitApplicationAtStartUp)
                {
                    Logger.getInstance().Write(e, LogType.Error);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, _strAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Returns the password as a SecureString and the user name through the out parameter, or
        /// null when either prompt was left empty. On the first call for a path it asks for both
        /// with input boxes and writes them encrypted as name|password; later calls read, decrypt
        /// and split that file.
        /// </summary>
        private SecureString GetUserInformation(String strUserDataFileName, out String strUserName)
        {
            strUserName = String.Empty;
            String strPassword = String.Empty;

            // The same key material is used for Encrypt and Decrypt, so the file written here can
            // be read back on later starts.
            de.Bravavex.MELTEFEN.Cyrpting.RijndaelEnhanced objCrypter = new de.Bravavex.MELTEFEN.Cyrpting.RijndaelEnhanced("PASSPHRASE", "INITVECTOR16BYTE");
            SecureString strInitAdminPassword = new SecureString();

            if (!File.Exists(strUserDataFileName))
            {
                strUserName = new de.Bravavex.MELTEFEN.Controls.Inputbox(Properties.Resources.strUserName, Properties.Resources.strGiveUserName, String.Empty).Inputtext;
                strPassword = new de.Bravavex.MELTEFEN.Controls.Inputbox(Properties.Resources.strPassword, Properties.Resources.strGivePassword, String.Empty, true).Inputtext;
                // Either empty value aborts before anything is written, so the prompts reappear on
                // the next start.
                if (strUserName == String.Empty || strPassword == String.Empty)
                {
                    return null;
                }
                String strUserInformation = strUserName + "|" + strPassword;
                strUserInformation = objCrypter.Encrypt(strUserInformation);
                StreamWriter streamWriter = new StreamWriter(strUserDataFileName);
                streamWriter.Write(strUserInformation);
                streamWriter.Flush();
                streamWriter.Close();
            }
            else
            {
                StreamReader streamReader = new StreamReader(strUserDataFileName);
                String strUserInformation = streamReader.ReadToEnd().ToString();
                streamReader.Close();
                strUserInformation = objCrypter.Decrypt(strUserInformation);
                // Splits on the separator written above; part 0 is the user name and part 1 the
                // password, so admin|secret gives admin and secret.
                String[] strUser = strUserInformation.Split(new String[] { "|" }, StringSplitOptions.None);
                strUserName = strUser[0];
                strPassword = strUser[1];
            }
            // Copies the password character by character into the SecureString that
            // ProcessStartInfo.Password takes.
            char[] chrPassword = strPassword.ToCharArray();
            for (int i = 0; i < chrPassword.Length; i++)
            {
                strInitAdminPassword.AppendChar(chrPassword[i]);
            }
            return strInitAdminPassword;
        }

        /// <summary>
        /// method to find the aviable settings file
        /// </summary>
        /// <param name="astrArgs">program arguments</param>
        /// <returns>name of the settings file</returns>
        private String GetSettingsFileName(String[] astrArgs)
        {
            String strFileName;
            // The first argument is used only if it names an existing file; otherwise settings.ezr
            // in the current directory is used if present, else settings.xml, which is returned
            // even when it does not exist.
            if (astrArgs.Length > 0)
            {
                if (File.Exists(astrArgs[0]))
                {
                    strFileName = astrArgs[0];
                }
                else
                {
                    if (File.Exists("settings.ezr"))
                    {
                        strFileName = "settings.ezr";
                    }
                    else
                    {
                        strFileName = "settings.xml";
                    }
                }
            }
            else
            {
                if (File.Exists("settings.ezr"))
                {
                    strFileName = "settings.ezr";
                }
                else
                {
                    strFileName = "settings.xml";
                }
            }

            return strFileName;
        }

        /// <summary>
        /// stops the defined services and processes and regards the wildcard
        /// </summary>
        /// <param name="xmlSettings">settings document</param>
        private void StopServices(XmlDocument xmlSettings)
        {
            try
            {
                // Holds service names first, then is cleared and reused for process names.
                ArrayList arlServices = new ArrayList();
                XmlNodeList xmlNodes = xmlSettings.SelectNodes("XRayOffice/KillServices/service");
                Boolean boolProcess = false;
                foreach (XmlNode xmlNode in xmlNodes)
                {
                    // Empty entries, such as the template children added at startup, are skipped.
                    if (xmlNode.InnerText != String.Empty)
                    {
                        arlServices.Add(xmlNode.InnerText);
                    }
                }
                // Services are asked for only when one is named (GetServices throws on Mono).
                ServiceController[] services = arlServices.Count > 0 ? ServiceController.GetServices() : new ServiceController[0];
                foreach (String strServiceName in arlServices)
                {
                    for (int i = 0; i < services.Length; i++)
                    {
                        boolProcess = false;
                        // A trailing asterisk means a case-sensitive prefix match for services:
                        // App* drops the asterisk and matches AppHost; without it the names must
                        // be equal.
                        if (strServiceName.EndsWith("*") && services[i].ServiceName.StartsWith(strServiceName.Substring(0, strServiceName.Length - 1)))
                        {
                            boolProcess = true;
                        }
                        else if (strServiceName == services[i].ServiceName)
                        {
                            boolProcess = true;
                        }
                        // Only running services are stopped; Stop sends the request without
                        // waiting for the service to finish stopping.
                        if (boolProcess && services[i].Status == ServiceControllerStatus.Running)
                        {
                            services[i].Stop();
                        }
                    }
                }
                arlServices.Clear();
                xmlNodes = xmlSettings.SelectNodes("XRayOffice/KillServices/process");
                foreach (XmlNode xmlNode in xmlNodes)
                {
                    if (xmlNode.InnerText != String.Empty)
                    {
                        arlServices.Add(xmlNode.InnerText);
                    }
                }
                // One snapshot of all processes is taken and checked against each pattern.
                Process[] processes = Process.GetProcesses();
                foreach (String strProcessName in arlServices)
                {
                    foreach (Process process in processes)
                    {
                        boolProcess = false;
                        if (strProcessName.EndsWith("*"))
                        {
                            // Process names are compared lowercased, so App* matches apphost and
                            // APPHOST alike.
                            if (process.ProcessName.ToLower().StartsWith(strProcessName.ToLower().Substring(0, strProcessName.Length - 1)))
                            {
                                boolProcess = true;
                            }
                        }
                        else if (strProcessName.ToLower() == process.ProcessName.ToLower())
                        {
                            boolProcess = true;
                        }
                        if (boolProcess)
                        {
                            // Every match is killed, so one pattern can end several processes.
                            process.Kill();
                        }
                    }
                }
            }
            catch
            {
                // Errors go back to the constructor's handlers, which show or log them and end
                // startup.
                throw;
            }
        }
    }
}
