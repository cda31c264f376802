/*
 * Makes a tool-strip button keep its checked state across sessions. Each instance subscribes to
 * the resource manager's XRayOfficeLoaded event. When that event fires, it restores Checked from
 * the settings store. After that, every check change is written back under a path built from the
 * control hierarchy.
 */
using System;
using System.Windows.Forms;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.GUI.Controls
{
    public class ToolStripButton : de.Bravavex.MELTEFEN.Controls.ToolStripButton
    {
        private bool _bIsXRayOfficeLoaded;
        private string _strPath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the ToolStripButton class.
        /// </summary>
        public ToolStripButton() : base()
        {
            RessourceManager.getInstance().XRayOfficeLoaded += new EventHandler(ToolStripButton_XRayOfficeLoaded);
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a fresh delegate for the same instance and method detaches the one added in
            // the constructor.
            if (disposing)
                RessourceManager.getInstance().XRayOfficeLoaded -= new EventHandler(ToolStripButton_XRayOfficeLoaded);
            base.Dispose(disposing);
        }

        private string SettingsPath
        {
            get
            {
                // The path is built once and then cached. Example: for button saveButton on strip
                // mainStrip in panel1 on form MainForm, the result is
                // "GuiSettings/MainForm/panel1/mainStrip/saveButton/".
                if (_strPath == string.Empty)
                {
                    _strPath = this.Owner.Name + "/" + this.Name + "/";

                    for (Control current = this.Owner.Parent; current != null; current = current.Parent)
                    {
                        // Unnamed ancestors are renamed in place, so a path segment is never
                        // empty.
                        if (current.Name == string.Empty)
                            current.Name = "noname";

                        _strPath = current.Name + "/" + _strPath;

                        if (current is Form)
                            break;
                    }

                    _strPath = "GuiSettings/" + _strPath;
                }
                return _strPath;
            }
        }

        void ToolStripButton_XRayOfficeLoaded(object sender, EventArgs e)
        {
            try
            {
                if (this.CheckOnClick)
                {
                    this.Checked = SettingsManager.getInstance().
                        GetValue<bool>(this.SettingsPath + "checked",
                        false);
                }

                // The flag is set only after restoring. Otherwise, the Checked assignment above
                // would trigger a save of the value just read.
                _bIsXRayOfficeLoaded = true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (_bIsXRayOfficeLoaded && this.CheckOnClick)
            {
                SettingsManager.getInstance().
                    SetValue<bool>(this.SettingsPath + "checked",
                    this.Checked);
            }

            base.OnCheckedChanged(e);
        }
    }
}
