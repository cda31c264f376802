/*
 * A borderless startup window that lists loading actions in a grid, advances a progress bar as
 * each one finishes, and decides whether the user must confirm before startup goes on. Callers add
 * rows through StartAction, AddWarning or AddError, and each row's ActionDone event comes back to
 * EndAction, which moves to the UI thread, sets the status icon and steps the bar. Warnings,
 * errors and failed actions set a shared flag that EndInit reads to show the grid and buttons.
 * Closing the form raises XRayOfficeInitSuccessed only when the user did not cancel and no
 * confirmation is pending.
 */
namespace XRayOfficeCore.GUI
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using System.Threading;
	using XRayOfficeCore;
    using XRayOfficeCore.Configuration;
    using XRayOfficeCore.Properties;
    using XRayOfficeCore.Resources;

    public class SplashScreen : Form, ISplashScreen, ISplashScreenEvents, ISplashWarning, ISplashError
    {
		#region Delegate(s)
			public delegate void SetSplashTextDelegate(string strValue);
		#endregion

		#region Control(s)
			protected ProgressBar pbLoadingProgress;
			protected Label lblSplashText;
			protected Button btnOk;
			protected DataGridView dgvGrid;
			protected CheckBox chkProgress;
        	protected Button btnCancel;
        	protected Button btnLog;
        	protected Button btnVersions;
			private System.ComponentModel.IContainer components;
        	protected BindingSource _arrSplashInfos;
    	#endregion

		/// <summary>
		/// True while the constructor loads the checkbox from settings, so
		/// chkProgress_CheckedChanged does not write that same value back.
		/// </summary>
		private bool _isInit;
		/// <summary>
		/// Set by AddWarning, AddError and any action that ends with a message other than empty or
		/// "OK"; cleared by the OK and Cancel buttons.
		/// </summary>
		private bool _bWaitformanualconfirmation;
        /// <summary>
        /// Set only by the Cancel button, and it stops the success event from being raised on
        /// close.
        /// </summary>
        private bool _bKillapplication;
        
		#region Constructor(s)
			public SplashScreen()
			{
				try
				{
					_isInit = true;
					//
					// Required for Windows Form Designer support
					//
					InitializeComponent();
					// Created here, not in Load: rows can arrive before the window is shown.
					_arrSplashInfos = new BindingSource();

					#region Init Application Loading
						#region Get amount of actions
							// Counts all panels, plus each ToolPanel child of every app panel,
							// plus all resource objects; for example 3 panels, one app panel
							// holding 2 ToolPanels and 4 resources give 9.
							int iMaxActions = 0;
							XRayOfficeConfigFile configFile = RessourceManager.getInstance().ConfigFile;
							if (configFile.PanelsSection != null)
							{
								iMaxActions += configFile.PanelsSection.GetPanels(XRayOfficeConfigFile_PanelsNode.enumPanelsNode.All).Count;
								XmlNodeList xnlPanels = configFile.PanelsSection.GetPanels(XRayOfficeConfigFile_PanelsNode.enumPanelsNode.AppPanels);
								foreach (XmlNode xnPanel in xnlPanels)
								{
									iMaxActions += xnPanel.SelectNodes("ToolPanel").Count;
								}
							}

							if (configFile.RessourcesSection != null)
							{
								iMaxActions += configFile.RessourcesSection.GetObjects(XRayOfficeConfigFile_RessourceNode.enumObjectTypes.All).Count;
							}
							// The step below divides by iMaxActions - 1, so a count of 1 would
							// divide by zero; raising it to 2 gives one step of 1000.
							if (iMaxActions == 1)
							{
								iMaxActions = 2;
							}
						#endregion

						#region ProgressBar
							pbLoadingProgress.Maximum = 1000;
							// Integer division, for example 9 actions give 1000 / 8 = 125, so the
							// bar is full after 8 steps.
							pbLoadingProgress.Step = pbLoadingProgress.Maximum / (iMaxActions - 1);
						#endregion

						#region Show Progress
							// If this changes Checked, chkProgress_CheckedChanged runs and shows
							// or hides the grid, but _isInit keeps it from saving the setting
							// again.
							chkProgress.Checked = SettingsManager.getInstance().GetValue<bool>("xrayoffice/startup/showdetails",
								false,
								XRayOfficeCore.Properties.Resources.cmt_showDetailsDisplay,
								XRayOfficeCore.Properties.Resources.cmt_showdetails);
						#endregion
					#endregion
					_isInit = false;
					dgvGrid.RowsAdded += new DataGridViewRowsAddedEventHandler(dgvGrid_RowsAdded);
				}
				catch(Exception ex)
				{
					// Any failure is logged and the form is still created with whatever was set up
					// before the error.
					XRayOfficeCore.Logger.getInstance().Write(ex, LogType.Error);
				}
			}
		#endregion

		#region Designer Methods
			#region Dispose(...)
				/// <summary>
				/// Clean up any resources being used.
				/// </summary>
				protected override void Dispose(bool disposing)
				{
					if( disposing )
					{
						if(components != null)
						{
							components.Dispose();
						}
					}

					base.Dispose( disposing );
				}
			#endregion

			#region InitializeComponent(...)
				///<summary>
				///Required method for Designer support - do not modify
				///the contents of this method with the code editor.
				///</summary>
				private void InitializeComponent()
				{
					System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
					this.pbLoadingProgress = new System.Windows.Forms.ProgressBar();
					this.lblSplashText = new System.Windows.Forms.Label();
					this.dgvGrid = new System.Windows.Forms.DataGridView();
					this.btnOk = new System.Windows.Forms.Button();
					this.chkProgress = new System.Windows.Forms.CheckBox();
					this.btnCancel = new System.Windows.Forms.Button();
					this.btnLog = new System.Windows.Forms.Button();
					this.btnVersions = new System.Windows.Forms.Button();
					((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).BeginInit();
					this.SuspendLayout();
					// 
					// pbLoadingProgress
					// 
					this.pbLoadingProgress.BackColor = System.Drawing.Color.White;
					this.pbLoadingProgress.ForeColor = System.Drawing.Color.Lime;
					resources.ApplyResources(this.pbLoadingProgress, "pbLoadingProgress");
					this.pbLoadingProgress.Name = "pbLoadingProgress";
					// 
					// lblSplashText
					// 
					resources.ApplyResources(this.lblSplashText, "lblSplashText");
					this.lblSplashText.Name = "lblSplashText";
					// 
					// dgvGrid
					// 
					this.dgvGrid.AllowUserToAddRows = false;
					this.dgvGrid.AllowUserToDeleteRows = false;
					this.dgvGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
					this.dgvGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
					resources.ApplyResources(this.dgvGrid, "dgvGrid");
					this.dgvGrid.MultiSelect = false;
					this.dgvGrid.Name = "dgvGrid";
					this.dgvGrid.ReadOnly = true;
					// 
					// btnOk
					// 
					resources.ApplyResources(this.btnOk, "btnOk");
					this.btnOk.Name = "btnOk";
					this.btnOk.UseVisualStyleBackColor = true;
					this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
					// 
					// chkProgress
					// 
					resources.ApplyResources(this.chkProgress, "chkProgress");
					this.chkProgress.Checked = true;
					this.chkProgress.CheckState = System.Windows.Forms.CheckState.Checked;
					this.chkProgress.Name = "chkProgress";
					this.chkProgress.UseVisualStyleBackColor = true;
					this.chkProgress.CheckedChanged += new System.EventHandler(this.chkProgress_CheckedChanged);
					// 
					// btnCancel
					// 
					this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					resources.ApplyResources(this.btnCancel, "btnCancel");
					this.btnCancel.Name = "btnCancel";
					this.btnCancel.UseVisualStyleBackColor = true;
					this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
					// 
					// btnLog
					// 
					resources.ApplyResources(this.btnLog, "btnLog");
					this.btnLog.Name = "btnLog";
					this.btnLog.UseVisualStyleBackColor = true;
					this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
					// 
					// btnVersions
					// 
					resources.ApplyResources(this.btnVersions, "btnVersions");
					this.btnVersions.Name = "btnVersions";
					this.btnVersions.UseVisualStyleBackColor = true;
					this.btnVersions.Click += new System.EventHandler(this.btnVersions_Click);
					// 
					// SplashScreen
					// 
					this.AcceptButton = this.btnOk;
					resources.ApplyResources(this, "$this");
					this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
					this.CancelButton = this.btnCancel;
					this.Controls.Add(this.btnVersions);
					this.Controls.Add(this.btnLog);
					this.Controls.Add(this.btnCancel);
					this.Controls.Add(this.chkProgress);
					this.Controls.Add(this.btnOk);
					this.Controls.Add(this.dgvGrid);
					this.Controls.Add(this.lblSplashText);
					this.Controls.Add(this.pbLoadingProgress);
					this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
					this.MaximizeBox = false;
					this.MinimizeBox = false;
					this.Name = "SplashScreen";
					this.Load += new System.EventHandler(this.SplashScreen_Load);
					this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SplashScreen_FormClosing);
					((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).EndInit();
					this.ResumeLayout(false);
					this.PerformLayout();

				}
			#endregion
		#endregion

		#region Event(s)
			public event EventHandler XRayOfficeInitSuccessed;
		#endregion

		#region Member(s)
			public bool WaitForManualConfirmation {get{return _bWaitformanualconfirmation;}}
        	public bool KillApplication { get { return _bKillapplication; } }
			#region COMPATIBILITY
				[Obsolete("use the correct control name dgvGrid.")]
				public DataGridView dataGridView1
				{
					get{return dgvGrid;}
				}

				[Obsolete("use the correct control name lblSplashText.")]
				public Label label1
				{
					get{return lblSplashText;}
				}
			#endregion
			public string SplashText
			{
				set
				{
					lblSplashText.Text = value;
				}
			}
		#endregion

		#region Event(s)
			private void dgvGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
			{
				// Moves the current cell to the Module column of the newest row so the grid keeps
				// the latest action in view; column index 1 depends on the column order built in
				// SplashScreen_Load.
				if (dgvGrid.Rows.Count > 1 && dgvGrid.Visible)
				{
					dgvGrid.CurrentCell = dgvGrid.Rows[dgvGrid.RowCount - 1].Cells[1];
				}
			}
		#endregion

		#region ISplashScreen Implementation

			/// <summary>
			/// The caller keeps the returned row and raises its ActionDone when the action is
			/// finished, which leads to EndAction.
			/// </summary>
			public SplashInformation StartAction(string strActionName)
			{
				SplashInformation splashInfo = new SplashInformation(strActionName);
				splashInfo.ActionDone += new EventHandler(EndAction);
				addSplashInformation(splashInfo);
				return splashInfo;
			}

			protected void addSplashInformation(SplashInformation splashInfo)
			{
				try
				{
					// Loader threads may call this, so the add is posted to the UI thread because
					// the BindingSource is bound to the grid; exceptions are swallowed so a failed
					// add does not stop loading.
					if (InvokeRequired)
					{
						BeginInvoke(new ThreadStart(delegate()
						{
							addSplashInformation(splashInfo);
						}));
					}
					else
					{
						_arrSplashInfos.Add(splashInfo);
					}
				}
				catch (Exception)
				{
				}
			}

			/// <summary>
			/// Each completed row steps the progress bar once, on the UI thread.
			/// </summary>
			protected void EndAction(object sender, EventArgs e)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new ThreadStart(delegate()
					{
						EndAction(sender, e);
					}));
					return;
				}

				SplashInformation splashInfo = (SplashInformation)sender;
				if (splashInfo != null)
				{
					// An empty message or "OK" means success; any other text, including a null
					// message, marks the row Critical and requires manual confirmation.
					if (splashInfo.Errormessage == String.Empty || splashInfo.Errormessage == "OK") //OK
					{
						splashInfo.Status = Icons.OK;
					}
					else
					{
						splashInfo.Status = Icons.Critical;
						_bWaitformanualconfirmation = true;
					}
					pbLoadingProgress.PerformStep();
				}
			}

		#region Button(s)
			/// <summary>
			/// button OK on splashscreen clicked
			/// finish 
			/// </summary>
			private void btnOK_Click(object sender, EventArgs e)
			{
				// Only clears the flag; this handler does not close the form itself.
				_bWaitformanualconfirmation = false;
			}
		#endregion

			public void EndInit()
			{
				if (InvokeRequired)
				{
					// Invoke is synchronous, unlike the BeginInvoke calls above, so the caller
					// waits until the UI has been switched.
					Invoke(new ThreadStart(delegate()
					{
						EndInit();
					}));
					return;
				}
				// When confirmation is needed, the progress view is replaced by the grid and all
				// buttons; otherwise nothing changes here.
				if (WaitForManualConfirmation)
				{
					if (!dgvGrid.Visible)
					{
						dgvGrid.Visible = true;
					}
					btnVersions.Visible = true;
					btnOk.Visible = true;
					btnCancel.Visible = true;
					btnLog.Visible = true;
					pbLoadingProgress.Visible = false;
					lblSplashText.Visible = false;
				}
			}
		#endregion

        #region dataGridView1
            private void chkProgress_CheckedChanged(object sender, EventArgs e)
            {
                if (chkProgress.Checked)
                {
                    dgvGrid.Visible = true;
                }
                else
                {
                    dgvGrid.Visible = false;
                }

                // Saves the choice only for user clicks, not for the value set during
                // construction.
                if (!_isInit)
                {
                    SettingsManager.getInstance().GetProperty<bool>("xrayoffice/startup/showdetails", false).Value = chkProgress.Checked;
                }
            }
        #endregion

        #region button(s)
            private void btnCancel_Click(object sender, EventArgs e)
            {
                // Both flags are set before Close so that SplashScreen_FormClosing sees the cancel
                // and skips the success event.
                _bKillapplication = true;
                _bWaitformanualconfirmation = false;
                Logger.getInstance().Write("Application Closed: Start has been canceled by the user on the splash screen\r\n#################################################################################################################", LogType.System);
                Close();
            }

            private void btnLog_Click(object sender, EventArgs e)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ShowInTaskbar = true;
                    Logger.getInstance().ShowTodaysLog();
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Write(ex, LogType.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        #endregion

			private void SplashScreen_FormClosing(object sender, FormClosingEventArgs e)
			{
				// Startup counts as successful only when nothing is pending and the user did not
				// cancel.
				if (!_bKillapplication && !_bWaitformanualconfirmation && XRayOfficeInitSuccessed != null)
				{
					XRayOfficeInitSuccessed(this, EventArgs.Empty);
				}
			}

			#region ISplashWarning Members

			public void AddWarning(string strMessage)
			{
				SplashInformation splashInfo = new SplashInformation(strMessage);
				// The Warning icon is set at once; if ActionDone is raised later, EndAction
				// replaces it based on the row's Errormessage.
				splashInfo.Status = Icons.Warning;
				splashInfo.ActionDone += new EventHandler(EndAction);
				addSplashInformation(splashInfo);
				// Any warning makes the window wait for the user at EndInit.
				_bWaitformanualconfirmation = true;
			}

			#endregion

			#region ISplashError Members

			public void AddError(string strMessage)
			{
				SplashInformation splashInfo = new SplashInformation(strMessage);
				splashInfo.Status = Icons.Critical;
				splashInfo.ActionDone += new EventHandler(EndAction);
				addSplashInformation(splashInfo);
				_bWaitformanualconfirmation = true;
			}

			#endregion

			private void SplashScreen_Load(object sender, EventArgs e)
			{
				try
				{
					// Columns are built by hand; each DataPropertyName binds to a
					// SplashInformation property, and the Module column must stay at index 1 for
					// dgvGrid_RowsAdded.
					dgvGrid.AutoGenerateColumns = false;

					DataGridViewTextBoxColumn clmTmp;
					DataGridViewImageColumn colImg = new DataGridViewImageColumn();
					colImg.HeaderText = XRayOfficeCore.Properties.Resources.SplashColStatus;
					colImg.Name = "colStatus";
					colImg.DisplayIndex = 0;
					colImg.DataPropertyName = "Status";
					colImg.Width = 50;
					dgvGrid.Columns.Add(colImg);

					clmTmp = new DataGridViewTextBoxColumn();
					clmTmp.HeaderText = XRayOfficeCore.Properties.Resources.SplashColModule;
					clmTmp.Name = "colModule";
					clmTmp.DisplayIndex = 1;
					clmTmp.DataPropertyName = "ActionName";
					clmTmp.Width = 300;
					dgvGrid.Columns.Add(clmTmp);

					clmTmp = new DataGridViewTextBoxColumn();
					clmTmp.HeaderText = Properties.Resources.SplashColError;
					clmTmp.Name = "colError";
					clmTmp.DisplayIndex = 2;
					clmTmp.DataPropertyName = "Errormessage";
					dgvGrid.Columns.Add(clmTmp);

					// Binding here also shows rows that were added to _arrSplashInfos before the
					// form loaded.
					dgvGrid.DataSource = _arrSplashInfos;
				}
				catch (Exception ex)
				{
					Logger.getInstance().Write(ex, LogType.Error);
				}
			}

			private void btnVersions_Click(object sender, EventArgs e)
			{
				frmAbout frmAbout = new frmAbout(); 
				// Modal, so the splash window stays blocked until the about dialog is closed.
				frmAbout.ShowDialog();
			}
	}
}
