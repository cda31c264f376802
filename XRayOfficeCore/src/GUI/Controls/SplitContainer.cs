using System;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls;

namespace XRayOfficeCore.GUI.Controls
{
    public class SplitContainer : System.Windows.Forms.SplitContainer, IEZRTEnableControl
    {
        private Guid _uid;

        public SplitContainer()
        {
            // The splitter position is restored only once the application has finished loading,
            // when the final size is known.
            RessourceManager.getInstance().XRayOfficeLoaded += new EventHandler(SplitContainer_XRayOfficeLoaded);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                RessourceManager.getInstance().XRayOfficeLoaded -= new EventHandler(SplitContainer_XRayOfficeLoaded);
            base.Dispose(disposing);
        }

        #region IEZRTEnableControl Members

        public event EventHandler EnabledSet;
          
        public String GUID
        {
            get
            {
                return _uid.ToString();
            }
            set
            {
                // Throws for a string that is not a GUID; while no GUID is set, the restore step
                // logs an error.
                _uid = new Guid(value);
            }
        }

        /// <summary>
        /// Enables or disables the control and invokes to 
        /// the EnabledSetEvent
        /// </summary>
        /// <remarks>the new value of the property
        /// is set first and after that the event is
        /// invoked</remarks>
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // The value is set before the event fires, so handlers see the new state.
                base.Enabled = value;
                if (this.EnabledSet != null)
                {
                    this.EnabledSet(this, EventArgs.Empty);
                }
            }
        }

        bool IEZRTEnableControl.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        event EventHandler IEZRTEnableControl.VisibleChanged
        {
            add
            {
                this.VisibleChanged += value;
            }
            remove
            {
                this.VisibleChanged -= value;
            }
        }
        #endregion

        /// <summary>
        /// Das Ereignis XRayOfficeLoaded, welches feuert, sobald die Anwendung vollstaendig geladen ist.
        /// Hier werden die SpltterDistance von der XML-Config-Datei gelesen und das FormClosing-Ereignis abboniert.
        /// ( Eine schwache Relation ist noch die Abhaengigkeit von der Referenz
        /// auf das RessourceManager-Objekt, das uns Zugriff auf die strongtypeZugriffsklassen
        /// zur Konfigurationsdateien liefert )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SplitContainer_XRayOfficeLoaded(object sender, EventArgs e)
        {
            try
            {
                if (_uid == Guid.Empty)
                    throw new Exception(String.Format("No guid was set for {0}", this.Name));

                // Teile die ggf. in der Configuration enthaltene Information ueber die \
                // SplitterPosition mit, indem dem Container der Splitterabstand uebergeben wird
                int splitterDistancePercentage = Configuration.SettingsManager.getInstance().GetValue<int>(String.Format("GuiSettings/{0}/splitterdistancepercentage", GUID),101);
                if (splitterDistancePercentage <= 100)
                {
                    // The stored percentage is the size of the second panel. Example: 30 with
                    // Height 400 gives SplitterDistance (100-30)/100*400 = 280.
                    if (this.Orientation == System.Windows.Forms.Orientation.Horizontal)
                        this.SplitterDistance = Convert.ToInt32(Convert.ToDouble(100 - splitterDistancePercentage) / 100.0 * this.Height);
                    else
                        this.SplitterDistance = Convert.ToInt32(Convert.ToDouble(100 - splitterDistancePercentage) / 100.0 * this.Width);
                }

                Control ctrl = this;

                // Hooks the closing event of the nearest parent form so the position is saved when
                // it closes.
                while (ctrl.Parent != null)
                {
                    ctrl = ctrl.Parent;
                    if (ctrl is System.Windows.Forms.Form)
                    {
                        Form form = ctrl as Form;
                        form.FormClosing += new FormClosingEventHandler(frmParent_FormClosing);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// Speichert die SplitterDistance beim Beenden der Anwendung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmParent_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            #region Eigentlicher Quellcode
            try
            {
                int iSplitterDistance = 0;

                if (this.Orientation == System.Windows.Forms.Orientation.Horizontal)
                {
                    // Inverse of the restore step: a distance of 280 in a height of 400 stores
                    // 100-70 = 30.
                    iSplitterDistance = 100 - Convert.ToInt32(Convert.ToDouble(this.SplitterDistance) / Convert.ToDouble(this.Height) * 100.0);
                }
                else
                {
                    iSplitterDistance = 100 - Convert.ToInt32(Convert.ToDouble(this.SplitterDistance) / Convert.ToDouble(this.Width) * 100.0);
                }

                Configuration.SettingsManager.getInstance().SetValue<int>(String.Format("GuiSettings/{0}/splitterdistancepercentage", GUID), iSplitterDistance);
            }
            catch (Exception exp)
            {
                Logger.getInstance().Write(exp, LogType.Error);
            }
            #endregion

        }
    }
}
