/*
 * A grid that stores each column's width and display order in the settings manager under
 * GuiSettings/{guid}/{column name} and restores them. The constructor subscribes to the resource
 * manager's XRayOfficeLoaded event. When that event fires, the grid restores its columns if a Guid
 * is set, hides the GuiSettings node, starts saving width changes and then unsubscribes. Init
 * names unnamed columns and reads each value with the current one as default; ReInit repeats it
 * with the stored Guid.
 */
using System;
using System.Windows.Forms;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.GUI.Controls
{
    public class DataGridView : de.Bravavex.MELTEFEN.Controls.DataGridView
    {
        private Guid _uid;
        /// <summary>
        /// Stays false until XRayOfficeLoaded has run, so width changes during construction and
        /// early layout are not written to the settings.
        /// </summary>
        private bool _bXRayOfficeLoaded;

        public DataGridView()
        {
            RessourceManager.getInstance().XRayOfficeLoaded += new EventHandler(XRayOfficeLoaded);
        }

        public string GUID
        {
            get
            {
                return _uid.ToString();
            }
            set
            {
                // new Guid throws on null or on text that is not a Guid; setting GUID alone does
                // not reload the columns, which happens only on load or through ReInit.
                _uid = new Guid(value);
            }
        }

        protected virtual void Init(Guid uid)
        {
            try
            {
                _uid = uid;
                int i = 0;

                if (Columns.Count > 0)
                {
                    SettingsManager smgr = SettingsManager.getInstance();

                    foreach (System.Windows.Forms.DataGridViewColumn col in Columns)
                    {
                        // Unnamed columns get column0, column1 and so on by their position,
                        // counting named columns too, so the key stays stable between runs; for
                        // example, an unnamed third column is stored as column2.
                        if (col.Name == null || col.Name == String.Empty)
                            col.Name = "column" + i.ToString();


                        // The current width and display index serve as defaults, so a missing key
                        // leaves the column as it is.
                        col.Width = smgr.GetValue(String.Format("GuiSettings/{0}/{1}/width", _uid, col.Name), col.Width);
                        col.DisplayIndex = smgr.GetValue(String.Format("GuiSettings/{0}/{1}/displayindex", _uid, col.Name), col.DisplayIndex);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop and is logged, and the columns not yet reached keep
                // their current values.
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        public void ReInit()
        {
            Init(_uid);
        }

        private void XRayOfficeLoaded(object sender, EventArgs args)
        {
            if (_uid != Guid.Empty)
            {
                Init(_uid);
            }

            SettingStructureElement sse = SettingsManager.getInstance().GetSettingStructureElement("GuiSettings");
            sse.Hidden = true;
            _bXRayOfficeLoaded = true;

            // Removing a new delegate for the same method and target detaches this handler, so
            // each grid handles the load event only once.
            RessourceManager.getInstance().XRayOfficeLoaded -= new EventHandler(XRayOfficeLoaded);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            if (_bXRayOfficeLoaded)
            {
                // Nothing is saved while the Guid is empty, so a grid without a GUID keeps no
                // settings.
                if (_uid != Guid.Empty && e.Column.Name != String.Empty)
                {
                    SettingsManager.getInstance().SetValue(String.Format("GuiSettings/{0}/{1}/width", _uid, e.Column.Name), e.Column.Width);
                }
            }

            // The base handler runs after saving in every case, so the grid's own width handling
            // is unchanged.
            base.OnColumnWidthChanged(e);
        }
    }
}
