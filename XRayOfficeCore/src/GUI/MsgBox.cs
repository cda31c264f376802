using System;
using System.Text;
using System.Windows.Forms;
using COMMONINTERFACESLib;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Globalization;


namespace XRayOfficeCore.GUI
{
    /// <summary>
    /// MsgBox Class to facilitate COM Communication, localizes Strings
    /// </summary>
    public class MsgBox : IMsgBox
    {
        //text and captions of the messagebox are saved in a recource file
        private ResourceManager _resourcemanager;

        private IWin32Window _window;

        //culture info is used to create the right text for a definite language
        private CultureInfo _culture;

        private DialogResult _dialogresult;

        /// <summary>
        /// Constructor with parent for modal behaviour
        /// </summary>
        /// <param name="strResourceName"></param>
        /// <param name="assembly"></param>
        public MsgBox(string strResourceName, Assembly assembly)
        {
            // Shows modal to the main form and fixes the UI culture of the constructing thread for
            // later calls made on other threads.
            _window = RessourceManager.getInstance().XRayOfficeMainForm;
            _resourcemanager = new ResourceManager(strResourceName, assembly);
            _culture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// No culture is captured here, so messages use the culture of whichever thread calls Show.
        /// </summary>
        public MsgBox(IWin32Window window, string strResourceName, Assembly assembly)
        {
            _window = window;
            _resourcemanager = new ResourceManager(strResourceName, assembly);
        }

        /// <summary>
        /// Returns the localized text without showing it; null parameters or a ResourceId of 0 or
        /// less give an empty string.
        /// </summary>
        public string GetMessage(IMsgBoxParams parameters)
        {
            string strText = string.Empty;
            // 220309 added null test in GetMessage method
            if (null != parameters)
            {
                if (parameters.ResourceId > 0)
                {
                    strText = this.GetResourceString(parameters.ResourceId.ToString());
                }
            }
            return strText;
        }

        public MsgBoxResult Show(IMsgBoxParams parameters)
        {
            //thread safe access to windows forms controls
            bool bIsThreadSafeCallRequired = false;
            Control invokeControl = null;
            if (null == parameters)
            {
                Logger.getInstance().Write("XRayOfficeCore MsgBox was called with null pointer parameter", LogType.Fatal);
                // The default value is returned without showing anything.
                return default(MsgBoxResult);
            }
            if (null == _window && null != RessourceManager.getInstance().XRayOfficeMainForm)
            {
                // Mainform may be changed during lifetime
                _window = RessourceManager.getInstance().XRayOfficeMainForm;
            }
            if (_window != null)
            {
                // The cast throws when the owner window is not a Control.
                invokeControl = (Control)_window;

                //the windows forms control, that is the owner of the messagebox, was created in the gui thread and therefore is not thread safe
                //if invokeControl.InvokeRequired == true, the calling method was called from a special thread and therefore must switch to the gui thread,
                //if the control accesses windows forms methods	   
                if (invokeControl.InvokeRequired)
                {
                    bIsThreadSafeCallRequired = true;
                }
            }
            // Switches the calling thread to the captured culture before the resources are looked
            // up.
            if (null != _culture && System.Threading.Thread.CurrentThread.CurrentUICulture != _culture)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = _culture;
            }

            //access text and caption of the messagebox and possibly replace variable placeholders with appropriate variables
            //'_d' string after ID is used for messagebox caption

            string strText = this.GetResourceString(parameters.ResourceId.ToString());
            // The caption comes from the resource key with "_d" appended, e.g. "1234_d" for
            // message 1234.
            string strCaption = this.GetResourceString(parameters.ResourceId.ToString() + "_d");
            if (null != parameters.Parameters && parameters.Parameters.Length > 0)
            {
                // Placeholders such as {0} are filled from Parameters; text with too few
                // parameters makes String.Format throw.
                strText = String.Format(strText, parameters.Parameters);
            }

            if (bIsThreadSafeCallRequired)
            {
                //the next delegate methods will be executed int the gui thread to enable thread safe access to windows forms controls
                invokeControl.Invoke(new ThreadStart(delegate
                {
                    this.ShowInternal(parameters, strText, strCaption);
                }));
            }
            else
            {
                this.ShowInternal(parameters, strText, strCaption);
            }
            // DialogResult is cast straight to MsgBoxResult, so both enums must use the same
            // numeric values.
            return (MsgBoxResult)_dialogresult;
        }

        /// <summary>
        /// Each cast sits in its own try block, so a failing field falls back to OK, Hand or
        /// Button1 while the other fields are still applied.
        /// </summary>
        private void ShowInternal(IMsgBoxParams parameters, string strText, string strCaption)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Hand;
            MessageBoxDefaultButton defaultbutton = MessageBoxDefaultButton.Button1;
            string name = string.Empty;

            try
            {
                name = "10 set parameter buttons: " + buttons.ToString();
                Logger.getInstance().Write("_1 Buttons: " + buttons.ToString(), LogType.Debug);
                buttons = (MessageBoxButtons)parameters.Buttons;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, name, LogType.Error);
            }

            try
            {
                name = "20 set icon: " + icon.ToString();
                Logger.getInstance().Write("_2 Icon: " + icon.ToString(), LogType.Debug);

                icon = (MessageBoxIcon)parameters.Icon;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, name, LogType.Error);
            }

            try
            {
                name = "30 set default button: " + defaultbutton.ToString();
                Logger.getInstance().Write("_3 Defaultbutton: " + defaultbutton.ToString(), LogType.Debug);
                defaultbutton = (MessageBoxDefaultButton)parameters.DefaultButton;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, name, LogType.Error);
            }

            Logger.getInstance().Write("External Message: " + strText, LogType.Debug);

            if (null != _window)
            {
                _dialogresult = System.Windows.Forms.MessageBox.Show(_window, strText, strCaption, buttons, icon, defaultbutton);
            }
            else
            {
                _dialogresult = System.Windows.Forms.MessageBox.Show(strText, strCaption, buttons, icon, defaultbutton);
            }
        }

        /// <summary>
        /// When no culture yields the key, the key itself is returned, so a missing resource shows
        /// its ID instead of failing.
        /// </summary>
        private string GetResourceString(string strKey)
        {
            string strText = null;
            try
            {
                //ResourceManager.GetResourceString() does not handle cultures of languages without directly mapped cultures (e.g. german) correctly
                //therefore the search for a string is extended upto the mother culture
                for (CultureInfo culture = CultureInfo.CurrentUICulture; null == strText && culture != CultureInfo.InvariantCulture; culture = culture.Parent)
                {
                    strText = _resourcemanager.GetString(strKey);
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Debug);
            }

            if (strText == null)
            {
                strText = strKey;
            }
            return strText;
        }
    }
}
