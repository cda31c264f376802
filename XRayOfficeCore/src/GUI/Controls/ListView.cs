/*
 * A list view that selects full rows, draws its own rows in two alternating background colours,
 * sorts on a column click, and saves each column's width and display order in the settings store.
 * Keys are built from the view's GUID and the column name, for example
 * "GuiSettings/{guid}/column0/width". Init reads the saved values back. It runs when the
 * application-loaded event fires (if a GUID is set by then) and again on ReInit. Width changes are
 * saved only after that event has been handled, while reorders are saved whenever a GUID is set.
 */
using System;
using de.Bravavex.MELTEFEN.Controls;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls.Comparer;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.GUI.Controls
{
    /// <summary>
    /// Extended ListView Class with Capability to save and restore Columns Width, and Display Order
    /// </summary>
    public class ListView : de.Bravavex.MELTEFEN.Controls.ListView
    {
        /// <summary>
        /// Guid.Empty, the default, stops the layout from loading on the loaded event and stops
        /// every save below.
        /// </summary>
        private System.Guid _uid;

        /// <summary>
        /// Passed by reference to the comparer on each column click, so the value it holds lasts
        /// from one click to the next.
        /// </summary>
        private int _nSortColumn;

        /// <summary>
        /// Set once the loaded event has been handled; until then, width changes are not written to
        /// the settings.
        /// </summary>
        private bool _bXRayOfficeLoaded;

        private System.Drawing.Color _lineBackGroundColor1 = System.Drawing.Color.AliceBlue;

        private System.Drawing.Color _lineBackGroundColor2 = System.Drawing.Color.White;

        private bool _bUseBackGroundColors = true;

        public ListView()
        {
            FullRowSelect = true;
            // OwnerDraw must be on, or OnDrawItem and OnDrawColumnHeader are not raised and the
            // row striping never happens.
            OwnerDraw = true;
            // The handler removes itself after its first run, so the layout loads once per
            // instance from this event.
            RessourceManager.getInstance().XRayOfficeLoaded += new EventHandler(XRayOfficeLoaded);
        }

        public bool UseBackGroundColors
        {
            get { return _bUseBackGroundColors; }
            set { _bUseBackGroundColors = value; }
        }

        /// <summary>
        /// Unique Identifier defines settings key for saving column position
        /// </summary>
        public Guid GUID
        {
            get { return _uid; }
            set { _uid = value; }
        }

        public System.Drawing.Color LineBackGroundColor2
        {
            get { return _lineBackGroundColor2; }
            set
            {
                _lineBackGroundColor2 = value;
            }
        }

        public System.Drawing.Color LineBackGroundColor1
        {
            get { return _lineBackGroundColor1; }
            set
            {
                _lineBackGroundColor1 = value;
            }
        }

        /// <summary>
        /// Unnamed columns get a name from their position, and the counter also advances past named
        /// ones: a third column with no name becomes "column2". Each stored value defaults to the
        /// column's current width or index. An exception is logged, and the columns after it are
        /// left unchanged.
        /// </summary>
        protected virtual void Init(Guid uid)
        {
            try
            {
                _uid = uid;
                int nCnt = 0;
                if (Columns.Count > 0)
                {
                    SettingsManager smgr = SettingsManager.getInstance();
                    foreach (ColumnHeader header in Columns)
                    {
                        if (header.Name == null || header.Name == string.Empty)
                        {
                            header.Name = "column" + nCnt.ToString();
                        }

                        header.Width = smgr.GetValue<int>(String.Format("GuiSettings/{0}/{1}/width", _uid.ToString(), header.Name), header.Width);
                        header.DisplayIndex = smgr.GetValue<int>(String.Format("GuiSettings/{0}/{1}/displayindex", _uid.ToString(), header.Name), header.DisplayIndex);

                        nCnt++;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        public void ReInit()
        {
            Init(GUID);
        }

        private void XRayOfficeLoaded(Object sender, EventArgs args)
        {
            if (_uid != Guid.Empty)
            {
                Init(_uid);
            }

            // Marks the whole GuiSettings branch of the settings structure as hidden.
            SettingStructureElement xse = SettingsManager.getInstance().GetSettingStructureElement("GuiSettings");
            xse.Hidden = true;
            _bXRayOfficeLoaded = true;
            // Removal works even with a new delegate instance, because delegates with the same
            // target and method compare equal.
            RessourceManager.getInstance().XRayOfficeLoaded -= new EventHandler(XRayOfficeLoaded);
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // Suspending redraw avoids repainting while the comparer reorders the items.
            BeginUpdate();
            ListViewItemComparer.Sort(this, e, ref _nSortColumn);
            base.OnColumnClick(e);
            EndUpdate();
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            if (_bXRayOfficeLoaded && GUID != Guid.Empty)
            {
                ColumnHeader col = Columns[e.ColumnIndex];
                // Columns with an empty name are not saved, because their key would not match the
                // one Init reads.
                if (col.Name != String.Empty)
                {
                    SettingsManager.getInstance().SetValue<int>(String.Format("GuiSettings/{0}/{1}/width", _uid.ToString(), col.Name), col.Width);
                }
            }

            base.OnColumnWidthChanged(e);
        }

        protected override void OnColumnReordered(ColumnReorderedEventArgs e)
        {
            ColumnHeader col = e.Header;
            // Unlike width, this is not gated on the loaded flag. The new position comes from the
            // event arguments.
            if (GUID != Guid.Empty && col.Name != String.Empty)
            {
                SettingsManager.getInstance().SetValue<int>(String.Format("GuiSettings/{0}/{1}/displayindex", _uid.ToString(), col.Name), e.NewDisplayIndex);
            }

            base.OnColumnReordered(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Headers keep the system's normal drawing even though OwnerDraw is on.
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            if (UseBackGroundColors)
            {
                // Makes subitems share the item's back colour, so the stripe covers the whole row.
                e.Item.UseItemStyleForSubItems = true;

                // Even indexes (0, 2, 4 and so on) use colour 1, odd indexes use colour 2. Set only
                // on a change: each assignment repaints the list (on Mono without end).
                if (e.ItemIndex % 2 == 0)
                {
                    if (e.Item.BackColor != _lineBackGroundColor1)
                        e.Item.BackColor = _lineBackGroundColor1;
                }
                else if (e.Item.BackColor != _lineBackGroundColor2)
                {
                    e.Item.BackColor = _lineBackGroundColor2;
                }
            }

            e.DrawDefault = true;
            base.OnDrawItem(e);
        }


    }
}
