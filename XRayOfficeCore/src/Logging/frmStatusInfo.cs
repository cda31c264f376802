/*
 * A dockable tool panel that shows log entries in a read-only grid, with the newest entry on top
 * and the list cut to a length taken from the settings. The first instance registers itself as the
 * resource manager's status form and relabels the "errorlog/eventnotification" settings node.
 * AddLogInfo can be called from any thread; it filters entries by a level setting and inserts them
 * into a binding source. The Load handler builds the three grid columns and binds them to that
 * source. The date column's format follows a settings property for as long as the panel lives. The
 * menu saves the current list to a text file or clears it.
 */
namespace XRayOfficeCore.Logging
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
    using XRayOfficeCore.Configuration;
    using XRayOfficeCore.GUI;

    /// <summary>
    /// Implements the information form class.
    /// </summary>
    [XRayOfficePanel("Status Info", "Fenster um aktuelle Status Infos welche über den Logger generiert werden auf der Oberfläche auszugeben")]
    [AccessUid("0f183f24-3959-4e1e-aa02-c2c31af211bd")]
    public class frmStatusInfo : ToolPanel, IStatusForm
    {
        #region Fields (8)

        /// <summary>
        /// Static, so it is shared by every instance: the first constructor sets it, and the code
        /// here never resets it.
        /// </summary>
        private static bool s_isInstanciated;

        /// <summary>
        /// Holds the displayed ILogInfo entries, newest at index 0; it is bound to dgvGrid only in
        /// the Load handler.
        /// </summary>
        private System.Windows.Forms.BindingSource _arrSplashInfos;

        /// <summary>
        /// Kept as a field so a change to the date-format setting can be applied after the column
        /// exists; it stays null until Load runs.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn _colDate;

        private SettingProperty<string> _pstrDateFormat;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="frmStatusInfo" /> class.
        /// </summary>
        public frmStatusInfo()
        {
            InitializeComponent();

            // The setting path defaults to "HH:mm:ss"; the property object is kept so its changes
            // reach the date column.
            _pstrDateFormat = SettingsManager.getInstance().GetProperty<string>("errorlog/eventnotification/timeformat", "HH:mm:ss");
            _pstrDateFormat.ValueChanged += new EventHandler<SettingPropertyEventArgs<string>>(_pstrDateFormat_ValueChanged);

            // Created before the early return, so later instances also have a list to bind their
            // grid to.
            _arrSplashInfos = new BindingSource();

            // Later instances stop here, so they do not become the status form.
            if (s_isInstanciated)
                return;

            RessourceManager.getInstance().StatusForm = this;
            s_isInstanciated = true;

            // Only the registering instance renames this settings node, using localized resources.
            SettingStructureElement setting = SettingsManager.getInstance().GetSettingStructureElement("errorlog/eventnotification");
            setting.DisplayName = Properties.Resources.logging_stateform;
            setting.Description = Properties.Resources.logging_stateform_desc;
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Gets the maximum split info count.
        /// </summary>
        /// <value>
        /// The maximum split info count.
        /// </value>
        private int MaxInfoCount
        {
            get
            {
                // Read from the settings on every access, with a default of 100, so a changed
                // limit applies at the next AddLogInfo call.
                return SettingsManager.getInstance().GetValue<int>("errorlog/eventnotification/count", 100, Properties.Resources.logging_stateform_count,
                    Properties.Resources.logging_stateform_count_desc);
            }
        }
        #endregion Properties

        #region Methods (9)

        #region Handles 

        /// <summary>
        /// Handles the ValueChanged event of the _pstrDateFormat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SettingPropertyEventArgs{String}"/> instance containing the event data.</param>
        private void _pstrDateFormat_ValueChanged(object sender, SettingPropertyEventArgs<string> e)
        {
            try
            {
                // If this assignment throws, for example because Load has not yet created
                // _colDate, the setting is written back to the default format.
                _colDate.DefaultCellStyle.Format = _pstrDateFormat.Value;
            }
            catch
            {
                _pstrDateFormat.Value = "HH:mm:ss";
            }
        }

        #endregion Handles

        #region Public 

        /// <summary>
        /// Adds the log info.
        /// </summary>
        /// <param name="info">The info.</param>
        public void AddLogInfo(ILogInfo info)
        {
            // Entries without text are dropped silently rather than shown as empty rows.
            if (info == null || info.LogText == null)
                return;

            if (InvokeRequired)
            {
                // Posts the same call to the UI thread without waiting; the caller returns at
                // once, and the entry appears only after the message loop runs it.
                BeginInvoke(new System.Threading.ThreadStart(() => { AddLogInfo(info); }));
                return;
            }

            try
            {
                // The threshold is read on every call and defaults to Info; an entry is shown only
                // if its Typ compares greater than or equal to the threshold.
                LogType limit = SettingsManager.getInstance().GetValue<LogType>("errorlog/eventnotification/level", LogType.Info, 
                    Properties.Resources.logging_stateform_level, Properties.Resources.logging_stateform_level_desc);

                if (info.Typ >= limit)
                {
                    // Only concrete LogInfo objects are changed in place: each CRLF becomes two
                    // spaces so that a grid row stays on one line. Other ILogInfo types keep their
                    // original text.
                    if (info is LogInfo && info.LogText.Contains("\r\n"))
                        ((LogInfo)info).LogText = info.LogText.Replace("\r\n", "  ");

                    if (_arrSplashInfos.Count == 0)
                        _arrSplashInfos.Add(info);
                    else
                        _arrSplashInfos.Insert(0, info);

                    // Trims from the end, which removes the oldest entries. For example, with a
                    // limit of 100 and 101 entries, index 100 is removed; if the limit was lowered
                    // to 50, the loop runs until 50 entries remain.
                    while (_arrSplashInfos.Count > MaxInfoCount)
                    {
                        _arrSplashInfos.RemoveAt(MaxInfoCount);
                    }

                    // Moves the current cell to the first row so the newest entry stays visible.
                    if (dgvGrid.Rows.Count > 0)
                        dgvGrid.CurrentCell = dgvGrid.Rows[0].Cells[0];

                    dgvGrid.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Any failure while filtering or inserting is written to the logger as an error
                // and is not rethrown.
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
    #endregion Public

        #region Private

        /// <summary>
        /// Handles the Load event of the frmStatusInfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void frmStatusInfo_Load(object sender, EventArgs e)
        {
            // Turned off so that only the three columns built below appear, bound by
            // DataPropertyName to LogImage, LogText and LogDate.
            dgvGrid.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn colText;
            DataGridViewImageColumn colImage = new DataGridViewImageColumn();
            colImage.HeaderText = Properties.Resources.frmStatusInfo_ImgCol;
            colImage.Name = "LogImage";
            colImage.DisplayIndex = 0;
            colImage.DataPropertyName = "LogImage";
            colImage.Width = 50;

            dgvGrid.Columns.Add(colImage);

            colText = new DataGridViewTextBoxColumn();
            colText.HeaderText = Properties.Resources.frmStatusInfo_TextCol;
            colText.Name = "colText";
            colText.DisplayIndex = 1;
            colText.DataPropertyName = "LogText";
            colText.Width = 500;

            dgvGrid.Columns.Add(colText);

            _colDate = new DataGridViewTextBoxColumn();
            _colDate.HeaderText = Properties.Resources.frmStatusInfo_DateCol;
            _colDate.Name = "colDate";
            _colDate.DisplayIndex = 2;
            _colDate.DataPropertyName = "LogDate";
            try
            {
                // Same fallback as the ValueChanged handler: if the format cannot be applied, the
                // setting is reset to "HH:mm:ss".
                _colDate.DefaultCellStyle.Format = _pstrDateFormat.Value;
            }
            catch
            {
                _pstrDateFormat.Value = "HH:mm:ss";
            }
            _colDate.Width = 70;

            dgvGrid.Columns.Add(_colDate);
            // Bound last, after all columns exist, so the existing entries show up in them.
            dgvGrid.DataSource = _arrSplashInfos;
        }

        /// <summary>
        /// Handles the Click event of the mnuSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            System.IO.StreamWriter sw = null;

            try
            {
                SaveFileDialog sfdlg = new SaveFileDialog();
                sfdlg.DefaultExt = ".log";

                if (sfdlg.ShowDialog() == DialogResult.OK)
                {
                    string text;

                    // Writes one line per entry in list order, which puts the newest first.
                    lock (_arrSplashInfos)
                    {
                        sw = new System.IO.StreamWriter(sfdlg.FileName);

                        try
                        {
                            foreach (ILogInfo hit in _arrSplashInfos)
                            {
                                // LogDate is converted with string.Format's default conversion,
                                // not with the grid's date format. A line looks like "<date>
                                // <Typ>\t<text>".
                                text = string.Format("{0} {1}\t{2}", hit.LogDate, hit.Typ.ToString(), hit.LogText);
                                sw.WriteLine(text);
                            }
                        }
                        catch
                        {
                            throw;
                        }
                        finally
                        {
                            // Runs even when writing fails, so the file is flushed and closed. The
                            // rethrown exception then reaches the outer catch.
                            sw.Flush();
                            sw.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one opening the chosen file, is shown with the full
                // exception text instead of propagating.
                MessageBox.Show(ex.ToString(), "Error while saving logfile", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handles the Click event of the tsmnuDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tsmnuDelete_Click(object sender, EventArgs e)
        {
            // Removes all entries; the grid follows through its binding.
            _arrSplashInfos.Clear();
        }
        #endregion Private

        #region Create panel
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <remarks>
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </remarks>
        /// <param name="disposing">if set to <c>true</c> [managed resource].</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _pstrDateFormat != null)
            {
                // Detaches the handler so that the settings property no longer holds a reference
                // to this disposed panel.
                _pstrDateFormat.ValueChanged -= new EventHandler<SettingPropertyEventArgs<string>>(_pstrDateFormat_ValueChanged);
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStatusInfo));
            this.dgvGrid = new System.Windows.Forms.DataGridView();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).BeginInit();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvGrid
            // 
            this.dgvGrid.AllowUserToAddRows = false;
            this.dgvGrid.AllowUserToDeleteRows = false;
            this.dgvGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvGrid, "dgvGrid");
            this.dgvGrid.Name = "dgvGrid";
            this.dgvGrid.ReadOnly = true;
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile});
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.tsmnuDelete});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // tsmnuDelete
            // 
            this.tsmnuDelete.Name = "tsmnuDelete";
            resources.ApplyResources(this.tsmnuDelete, "tsmnuDelete");
            this.tsmnuDelete.Click += new System.EventHandler(this.tsmnuDelete_Click);
            // 
            // frmStatusInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvGrid);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmStatusInfo";
            this.Load += new System.EventHandler(this.frmStatusInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).EndInit();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Read-only grid created in InitializeComponent; its columns are added later in the Load
        /// handler.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvGrid;
        private IContainer components = null;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem tsmnuDelete;
        #endregion Methods
    }
}
