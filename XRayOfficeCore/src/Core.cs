/*
 * Declares the namespace-level delegate types that core events use, covering applications, tools,
 * users, hot keys, language and layout changes, splash text and closing. It also declares an
 * interface that turns an exception or an HRESULT into a string.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Resources;
using System.Globalization;

using System;


namespace XRayOfficeCore
{
        public delegate void ApplicationAction_Handler(Application sender, EventArgs args);
        public delegate void ApplicationsCleared_Handler(RessourceManager sender, EventArgs args);
        /// <summary>
        /// Receives the new CultureInfo directly instead of a sender and EventArgs.
        /// </summary>
        public delegate void ChangedLanguageDelegate(CultureInfo cultureInfo);
        public delegate void ChangedLayoutDelegate(string strLayoutName);
        public delegate void CloseDelegate();
        public delegate void ClosingOfficeXmlDelegate_Handler();
        public delegate void CurrentUserChanged_Handler(User sender, EventArgs args);
        public delegate void HotKey_Handler(HotKey hotKey);
        /// <summary>
        /// The two overloads let either a caught exception or a bare HRESULT number be turned into
        /// text.
        /// </summary>
        public interface IExceptionTranslator
        {
            string Translate(Exception ex);
            string Translate(int hResult);
        }
        public delegate void SetSplashTextDelegate(string strText);
        public delegate void ToolAction_Handler(Tool sender, EventArgs args);
        public delegate void ToolsCleared_Handler(Application sender, EventArgs args);
        public delegate void UserManagmentRequiredChanged_Handler(RessourceManager sender, EventArgs args);
    }
