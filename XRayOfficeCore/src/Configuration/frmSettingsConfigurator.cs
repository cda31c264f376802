/*
 * Runs a three-tab dialog that edits the application's XML configuration. The tabs cover
 * application settings in a property grid bound by reflection, lists of process and service names,
 * a panel layout tree built by dragging types from a catalog, and an ordered resource list. On
 * load it fills every control from RessourceManager's ConfigFile and the SettingsConfigAdapter;
 * catalog types travel as the Tag of list items during drag and drop. Tree nodes and resource list
 * items are adapter objects that wrap XML elements and write themselves back through Save. Saving
 * rewrites the kill lists, clears the panel and resource sections, saves each top-level tree node
 * and each list item in display order, then hands the file to the adapter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using XRayOfficeCore;
using de.Bravavex.MELTEFEN.Controls;
using de.Bravavex.MELTEFEN.Controls.Comparer;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters;
using static de.Bravavex.MELTEFEN.Controls.Icons;
// the dialog's own buttons and boxes are the WinForms ones, not the library's of the same name
using Button = System.Windows.Forms.Button;
using TextBox = System.Windows.Forms.TextBox;
using TreeView = System.Windows.Forms.TreeView;

namespace XRayOfficeCore.Configuration
{
    /// <summary>
    /// Modal editor whose DialogResult tells the caller whether the configuration was saved (OK) or
    /// the dialog was cancelled.
    /// </summary>
    public class frmSettingsConfigurator : Form
    {
        #region attributes

        /// <summary>
        /// Panel tab: lvwPanels is the catalog of panel types and tvwPanelNodes the configured
        /// layout built from it by drag and drop.
        /// </summary>
        private System.Windows.Forms.ListView lvwPanels;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.TreeView tvwPanelNodes;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.PropertyGrid pgPanelAdditionalSettings;
        private System.Windows.Forms.GroupBox grbPanels;
        private System.Windows.Forms.GroupBox grbRessources;
        /// <summary>
        /// Resource tab: lvwRessources is the catalog of types and lvwRessourceSettings the ordered
        /// configured list, reordered by drag or by btnUp/btnDown.
        /// </summary>
        private System.Windows.Forms.ListView lvwRessources;
        private System.Windows.Forms.ColumnHeader colResName;
        private System.Windows.Forms.ColumnHeader colResDescription;
        private System.Windows.Forms.PropertyGrid pgRessourceAdditionalSettings;
        private System.Windows.Forms.ListView lvwRessourceSettings;
        private System.Windows.Forms.TabControl tabMaster;
        private System.Windows.Forms.TabPage tabPanels;
        private System.Windows.Forms.TabPage tabRessources;
        private System.Windows.Forms.TabPage tabApp;
        private System.Windows.Forms.Label lblResSettings;
        private System.Windows.Forms.Label lblResAddProperties;
        private System.Windows.Forms.Label lblAvailibleRessources;
        private System.Windows.Forms.ColumnHeader colResSettingsName;
        private System.Windows.Forms.ColumnHeader colResSettingsDescription;
        /// <summary>
        /// Application tab: the grid edits AppSection properties directly, and the two text boxes
        /// hold one process or service name per line.
        /// </summary>
        private PropertyGrid pgAppSettings;
        private Button btnDown;
        private Button btnUp;
        private Button btnCancel;
        private TextBox txtKillProcesses;
        private Label lblKillServices;
        private TextBox txtKillServices;
        private Label lblKillProcesses;
        private Label lblKills;
        private CheckBox chkEncrypted;
        private SplitContainer spcPanelsSourceNSettings;
        private SplitContainer spcApps;
        private SplitContainer spcPanels;
        private SplitContainer spcRessourceLists;
        private SplitContainer spcRessources;
        private IContainer components;

        /// <summary>
        /// Last sorted column of lvwPanels, starting at -1 for none; it is passed by ref to
        /// ListViewItemComparer.Sort, so the value carries from one header click to the next.
        /// </summary>
        private int _nLvwPanels_sortColumn = -1;
        private int _nLvwRessources_sortColumn = -1;
        /// <summary>
        /// Source of catalog types, panel metadata and new XML elements, and the object that
        /// finally writes the configuration.
        /// </summary>
        private SettingsConfigAdapter _adapter;
        /// <summary>
        /// One image list shared by the tree, all three list views and both arrow buttons, filled
        /// by SetImages under string keys.
        /// </summary>
        private System.Windows.Forms.ImageList imgList;
        #endregion

        #region CTor
        public frmSettingsConfigurator()
        {
            // Controls must exist before SetImages assigns the image list to them, so this call
            // has to come first.
            InitializeComponent();
            _adapter = new SettingsConfigAdapter();
            SetImages();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control hierarchy: the App, Panels and Ressources tabs in tabMaster plus Save
        /// and Cancel on the form. Sizes and texts come from the form's resources, and the drag,
        /// key, selection and click handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettingsConfigurator));
            this.lvwPanels = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.tvwPanelNodes = new System.Windows.Forms.TreeView();
            this.btnSave = new System.Windows.Forms.Button();
            this.pgPanelAdditionalSettings = new System.Windows.Forms.PropertyGrid();
            this.grbPanels = new System.Windows.Forms.GroupBox();
            this.spcPanels = new System.Windows.Forms.SplitContainer();
            this.spcPanelsSourceNSettings = new System.Windows.Forms.SplitContainer();
            this.grbRessources = new System.Windows.Forms.GroupBox();
            this.spcRessources = new System.Windows.Forms.SplitContainer();
            this.spcRessourceLists = new System.Windows.Forms.SplitContainer();
            this.lvwRessources = new System.Windows.Forms.ListView();
            this.colResName = new System.Windows.Forms.ColumnHeader();
            this.colResDescription = new System.Windows.Forms.ColumnHeader();
            this.lblAvailibleRessources = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.lvwRessourceSettings = new System.Windows.Forms.ListView();
            this.colResSettingsName = new System.Windows.Forms.ColumnHeader();
            this.colResSettingsDescription = new System.Windows.Forms.ColumnHeader();
            this.btnUp = new System.Windows.Forms.Button();
            this.lblResSettings = new System.Windows.Forms.Label();
            this.pgRessourceAdditionalSettings = new System.Windows.Forms.PropertyGrid();
            this.lblResAddProperties = new System.Windows.Forms.Label();
            this.tabMaster = new System.Windows.Forms.TabControl();
            this.tabApp = new System.Windows.Forms.TabPage();
            this.spcApps = new System.Windows.Forms.SplitContainer();
            this.pgAppSettings = new System.Windows.Forms.PropertyGrid();
            this.lblKills = new System.Windows.Forms.Label();
            this.chkEncrypted = new System.Windows.Forms.CheckBox();
            this.txtKillProcesses = new System.Windows.Forms.TextBox();
            this.lblKillServices = new System.Windows.Forms.Label();
            this.lblKillProcesses = new System.Windows.Forms.Label();
            this.txtKillServices = new System.Windows.Forms.TextBox();
            this.tabPanels = new System.Windows.Forms.TabPage();
            this.tabRessources = new System.Windows.Forms.TabPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbPanels.SuspendLayout();
            this.spcPanels.Panel1.SuspendLayout();
            this.spcPanels.Panel2.SuspendLayout();
            this.spcPanels.SuspendLayout();
            this.spcPanelsSourceNSettings.Panel1.SuspendLayout();
            this.spcPanelsSourceNSettings.Panel2.SuspendLayout();
            this.spcPanelsSourceNSettings.SuspendLayout();
            this.grbRessources.SuspendLayout();
            this.spcRessources.Panel1.SuspendLayout();
            this.spcRessources.Panel2.SuspendLayout();
            this.spcRessources.SuspendLayout();
            this.spcRessourceLists.Panel1.SuspendLayout();
            this.spcRessourceLists.Panel2.SuspendLayout();
            this.spcRessourceLists.SuspendLayout();
            this.tabMaster.SuspendLayout();
            this.tabApp.SuspendLayout();
            this.spcApps.Panel1.SuspendLayout();
            this.spcApps.Panel2.SuspendLayout();
            this.spcApps.SuspendLayout();
            this.tabPanels.SuspendLayout();
            this.tabRessources.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwPanels
            // 
            this.lvwPanels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colDescription});
            resources.ApplyResources(this.lvwPanels, "lvwPanels");
            this.lvwPanels.FullRowSelect = true;
            this.lvwPanels.HideSelection = false;
            this.lvwPanels.Name = "lvwPanels";
            this.lvwPanels.UseCompatibleStateImageBehavior = false;
            this.lvwPanels.View = System.Windows.Forms.View.Details;
            this.lvwPanels.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwPanels_ColumnClick);
            this.lvwPanels.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvwPanels_ItemDrag);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            // 
            // tvwPanelNodes
            // 
            this.tvwPanelNodes.AllowDrop = true;
            resources.ApplyResources(this.tvwPanelNodes, "tvwPanelNodes");
            this.tvwPanelNodes.FullRowSelect = true;
            this.tvwPanelNodes.HideSelection = false;
            this.tvwPanelNodes.Name = "tvwPanelNodes";
            this.tvwPanelNodes.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvwPanelNodes_DragDrop);
            this.tvwPanelNodes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwPanelNodes_AfterSelect);
            this.tvwPanelNodes.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvwPanelNodes_DragEnter);
            this.tvwPanelNodes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvwPanelNodes_KeyDown);
            this.tvwPanelNodes.DragOver += new System.Windows.Forms.DragEventHandler(this.tvwPanelNodes_DragOver);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pgPanelAdditionalSettings
            // 
            resources.ApplyResources(this.pgPanelAdditionalSettings, "pgPanelAdditionalSettings");
            this.pgPanelAdditionalSettings.Name = "pgPanelAdditionalSettings";
            // 
            // grbPanels
            // 
            resources.ApplyResources(this.grbPanels, "grbPanels");
            this.grbPanels.Controls.Add(this.spcPanels);
            this.grbPanels.Name = "grbPanels";
            this.grbPanels.TabStop = false;
            // 
            // spcPanels
            // 
            resources.ApplyResources(this.spcPanels, "spcPanels");
            this.spcPanels.Name = "spcPanels";
            // 
            // spcPanels.Panel1
            // 
            this.spcPanels.Panel1.Controls.Add(this.spcPanelsSourceNSettings);
            // 
            // spcPanels.Panel2
            // 
            this.spcPanels.Panel2.Controls.Add(this.pgPanelAdditionalSettings);
            // 
            // spcPanelsSourceNSettings
            // 
            resources.ApplyResources(this.spcPanelsSourceNSettings, "spcPanelsSourceNSettings");
            this.spcPanelsSourceNSettings.Name = "spcPanelsSourceNSettings";
            // 
            // spcPanelsSourceNSettings.Panel1
            // 
            this.spcPanelsSourceNSettings.Panel1.Controls.Add(this.lvwPanels);
            // 
            // spcPanelsSourceNSettings.Panel2
            // 
            this.spcPanelsSourceNSettings.Panel2.Controls.Add(this.tvwPanelNodes);
            // 
            // grbRessources
            // 
            resources.ApplyResources(this.grbRessources, "grbRessources");
            this.grbRessources.Controls.Add(this.spcRessources);
            this.grbRessources.Name = "grbRessources";
            this.grbRessources.TabStop = false;
            // 
            // spcRessources
            // 
            resources.ApplyResources(this.spcRessources, "spcRessources");
            this.spcRessources.Name = "spcRessources";
            // 
            // spcRessources.Panel1
            // 
            this.spcRessources.Panel1.Controls.Add(this.spcRessourceLists);
            // 
            // spcRessources.Panel2
            // 
            this.spcRessources.Panel2.Controls.Add(this.pgRessourceAdditionalSettings);
            this.spcRessources.Panel2.Controls.Add(this.lblResAddProperties);
            // 
            // spcRessourceLists
            // 
            resources.ApplyResources(this.spcRessourceLists, "spcRessourceLists");
            this.spcRessourceLists.Name = "spcRessourceLists";
            // 
            // spcRessourceLists.Panel1
            // 
            this.spcRessourceLists.Panel1.Controls.Add(this.lvwRessources);
            this.spcRessourceLists.Panel1.Controls.Add(this.lblAvailibleRessources);
            // 
            // spcRessourceLists.Panel2
            // 
            this.spcRessourceLists.Panel2.Controls.Add(this.btnDown);
            this.spcRessourceLists.Panel2.Controls.Add(this.lvwRessourceSettings);
            this.spcRessourceLists.Panel2.Controls.Add(this.btnUp);
            this.spcRessourceLists.Panel2.Controls.Add(this.lblResSettings);
            // 
            // lvwRessources
            // 
            resources.ApplyResources(this.lvwRessources, "lvwRessources");
            this.lvwRessources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colResName,
            this.colResDescription});
            this.lvwRessources.FullRowSelect = true;
            this.lvwRessources.HideSelection = false;
            this.lvwRessources.Name = "lvwRessources";
            this.lvwRessources.UseCompatibleStateImageBehavior = false;
            this.lvwRessources.View = System.Windows.Forms.View.Details;
            this.lvwRessources.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwRessources_ColumnClick);
            this.lvwRessources.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvwRessources_ItemDrag);
            // 
            // colResName
            // 
            resources.ApplyResources(this.colResName, "colResName");
            // 
            // colResDescription
            // 
            resources.ApplyResources(this.colResDescription, "colResDescription");
            // 
            // lblAvailibleRessources
            // 
            resources.ApplyResources(this.lblAvailibleRessources, "lblAvailibleRessources");
            this.lblAvailibleRessources.Name = "lblAvailibleRessources";
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lvwRessourceSettings
            // 
            this.lvwRessourceSettings.AllowDrop = true;
            resources.ApplyResources(this.lvwRessourceSettings, "lvwRessourceSettings");
            this.lvwRessourceSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colResSettingsName,
            this.colResSettingsDescription});
            this.lvwRessourceSettings.FullRowSelect = true;
            this.lvwRessourceSettings.HideSelection = false;
            this.lvwRessourceSettings.Name = "lvwRessourceSettings";
            this.lvwRessourceSettings.UseCompatibleStateImageBehavior = false;
            this.lvwRessourceSettings.View = System.Windows.Forms.View.Details;
            this.lvwRessourceSettings.SelectedIndexChanged += new System.EventHandler(this.lvwRessourceSettings_SelectedIndexChanged);
            this.lvwRessourceSettings.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwRessourceSettings_DragDrop);
            this.lvwRessourceSettings.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvwRessourceSettings_DragEnter);
            this.lvwRessourceSettings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwRessourceSettings_KeyDown);
            this.lvwRessourceSettings.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvwRessourceSettings_ItemDrag);
            // 
            // colResSettingsName
            // 
            resources.ApplyResources(this.colResSettingsName, "colResSettingsName");
            // 
            // colResSettingsDescription
            // 
            resources.ApplyResources(this.colResSettingsDescription, "colResSettingsDescription");
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // lblResSettings
            // 
            resources.ApplyResources(this.lblResSettings, "lblResSettings");
            this.lblResSettings.Name = "lblResSettings";
            // 
            // pgRessourceAdditionalSettings
            // 
            resources.ApplyResources(this.pgRessourceAdditionalSettings, "pgRessourceAdditionalSettings");
            this.pgRessourceAdditionalSettings.Name = "pgRessourceAdditionalSettings";
            // 
            // lblResAddProperties
            // 
            resources.ApplyResources(this.lblResAddProperties, "lblResAddProperties");
            this.lblResAddProperties.Name = "lblResAddProperties";
            // 
            // tabMaster
            // 
            resources.ApplyResources(this.tabMaster, "tabMaster");
            this.tabMaster.Controls.Add(this.tabApp);
            this.tabMaster.Controls.Add(this.tabPanels);
            this.tabMaster.Controls.Add(this.tabRessources);
            this.tabMaster.Name = "tabMaster";
            this.tabMaster.SelectedIndex = 0;
            // 
            // tabApp
            // 
            this.tabApp.Controls.Add(this.spcApps);
            resources.ApplyResources(this.tabApp, "tabApp");
            this.tabApp.Name = "tabApp";
            this.tabApp.UseVisualStyleBackColor = true;
            // 
            // spcApps
            // 
            resources.ApplyResources(this.spcApps, "spcApps");
            this.spcApps.Name = "spcApps";
            // 
            // spcApps.Panel1
            // 
            this.spcApps.Panel1.Controls.Add(this.pgAppSettings);
            // 
            // spcApps.Panel2
            // 
            this.spcApps.Panel2.Controls.Add(this.lblKills);
            this.spcApps.Panel2.Controls.Add(this.chkEncrypted);
            this.spcApps.Panel2.Controls.Add(this.txtKillProcesses);
            this.spcApps.Panel2.Controls.Add(this.lblKillServices);
            this.spcApps.Panel2.Controls.Add(this.lblKillProcesses);
            this.spcApps.Panel2.Controls.Add(this.txtKillServices);
            // 
            // pgAppSettings
            // 
            resources.ApplyResources(this.pgAppSettings, "pgAppSettings");
            this.pgAppSettings.Name = "pgAppSettings";
            // 
            // lblKills
            // 
            resources.ApplyResources(this.lblKills, "lblKills");
            this.lblKills.Name = "lblKills";
            // 
            // chkEncrypted
            // 
            resources.ApplyResources(this.chkEncrypted, "chkEncrypted");
            this.chkEncrypted.Name = "chkEncrypted";
            this.chkEncrypted.UseVisualStyleBackColor = true;
            // 
            // txtKillProcesses
            // 
            resources.ApplyResources(this.txtKillProcesses, "txtKillProcesses");
            this.txtKillProcesses.Name = "txtKillProcesses";
            // 
            // lblKillServices
            // 
            resources.ApplyResources(this.lblKillServices, "lblKillServices");
            this.lblKillServices.Name = "lblKillServices";
            // 
            // lblKillProcesses
            // 
            resources.ApplyResources(this.lblKillProcesses, "lblKillProcesses");
            this.lblKillProcesses.Name = "lblKillProcesses";
            // 
            // txtKillServices
            // 
            resources.ApplyResources(this.txtKillServices, "txtKillServices");
            this.txtKillServices.Name = "txtKillServices";
            // 
            // tabPanels
            // 
            this.tabPanels.Controls.Add(this.grbPanels);
            resources.ApplyResources(this.tabPanels, "tabPanels");
            this.tabPanels.Name = "tabPanels";
            this.tabPanels.UseVisualStyleBackColor = true;
            // 
            // tabRessources
            // 
            this.tabRessources.Controls.Add(this.grbRessources);
            resources.ApplyResources(this.tabRessources, "tabRessources");
            this.tabRessources.Name = "tabRessources";
            this.tabRessources.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettingsConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabMaster);
            this.Name = "frmSettingsConfigurator";
            this.Load += new System.EventHandler(this.frmSettingsConfigurator_Load);
            this.grbPanels.ResumeLayout(false);
            this.spcPanels.Panel1.ResumeLayout(false);
            this.spcPanels.Panel2.ResumeLayout(false);
            this.spcPanels.ResumeLayout(false);
            this.spcPanelsSourceNSettings.Panel1.ResumeLayout(false);
            this.spcPanelsSourceNSettings.Panel2.ResumeLayout(false);
            this.spcPanelsSourceNSettings.ResumeLayout(false);
            this.grbRessources.ResumeLayout(false);
            this.spcRessources.Panel1.ResumeLayout(false);
            this.spcRessources.Panel2.ResumeLayout(false);
            this.spcRessources.Panel2.PerformLayout();
            this.spcRessources.ResumeLayout(false);
            this.spcRessourceLists.Panel1.ResumeLayout(false);
            this.spcRessourceLists.Panel1.PerformLayout();
            this.spcRessourceLists.Panel2.ResumeLayout(false);
            this.spcRessourceLists.Panel2.PerformLayout();
            this.spcRessourceLists.ResumeLayout(false);
            this.tabMaster.ResumeLayout(false);
            this.tabApp.ResumeLayout(false);
            this.spcApps.Panel1.ResumeLayout(false);
            this.spcApps.Panel2.ResumeLayout(false);
            this.spcApps.Panel2.PerformLayout();
            this.spcApps.ResumeLayout(false);
            this.tabPanels.ResumeLayout(false);
            this.tabRessources.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region private methods
        private void SetImages()
        {
            // Magenta pixels in the icons are drawn transparent; the keys added below are the ones
            // GetImageKey and the buttons refer to.
            imgList = new System.Windows.Forms.ImageList();
            imgList.TransparentColor = System.Drawing.Color.Magenta;
            imgList.Images.Add("AppPanel", de.Bravavex.MELTEFEN.Controls.Icons.XRayOffice.AppPanel16);
            imgList.Images.Add("COMObject", de.Bravavex.MELTEFEN.Controls.Icons.XRayOffice.COMObject16);
            imgList.Images.Add("NetCOMObject", de.Bravavex.MELTEFEN.Controls.Icons.XRayOffice.NetCOMObject16);
            imgList.Images.Add("NetObject", de.Bravavex.MELTEFEN.Controls.Icons.XRayOffice.NetObject16);
            imgList.Images.Add("ToolPanel", de.Bravavex.MELTEFEN.Controls.Icons.XRayOffice.ToolPanel16);
            imgList.Images.Add("MoveDown", Common.MoveDown);
            imgList.Images.Add("MoveUp", Common.MoveUp);
            tvwPanelNodes.ImageList = imgList;
            lvwRessourceSettings.SmallImageList = imgList;
            lvwPanels.SmallImageList = imgList;
            lvwRessources.SmallImageList = imgList;
            btnUp.ImageList = imgList;
            btnUp.ImageKey = "MoveUp";
            btnDown.ImageList = imgList;
            btnDown.ImageKey = "MoveDown";
        }
        
        /// <summary>
        /// Load all classes that could be used.
        /// </summary>
        private void LoadPossibleTypes()
        {
            try
            {
                // Each catalog item keeps its Type in Tag; the drag handlers later read that Tag
                // to decide what may be dropped and what to create.
                List<Type> internPanels = _adapter.GetPanels();
                foreach (Type t in internPanels)
                {
                    XRayOfficeSettingAttribute attr = _adapter.GetPanelAttr(t);
                    ListViewItem item = new ListViewItem(attr.DisplayName);
                    item.SubItems.Add(attr.Description);
                    item.Tag = t;
                    item.ImageKey = GetImageKey(t);
                    lvwPanels.Items.Add(item);
                }

                // Resource types come from a static call, while panel types come from the adapter
                // instance; both lists are filled the same way.
                List<Type> internRessources = SettingsConfigAdapter.GetRessources();
        
                foreach (Type t in internRessources)
                {
                    XRayOfficeSettingAttribute attr = _adapter.GetPanelAttr(t);
                    ListViewItem item = new ListViewItem(attr.DisplayName);
                    item.SubItems.Add(attr.Description);
                    item.Tag = t;
                    item.ImageKey = GetImageKey(t);
                    lvwRessources.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, which log, a failure here is shown to the user; items
                // already added stay in the lists and the rest are skipped.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Walks from t up through its base types and returns the key of the first level that
        /// matches. Example: for a class deriving from GUI.ToolPanel, the class itself matches
        /// nothing and has no NetObject attribute, so the loop moves to its base and returns
        /// ToolPanel. An empty string, returned when nothing matches or an exception is logged,
        /// leaves the item without an image.
        /// </summary>
        private string GetImageKey(Type t)
        {
            string retVal = string.Empty;
            try
            {
                while (t != null)
                {
                    if (t.Equals(typeof(GUI.Panel)))
                    {
                        retVal = "AppPanel";
                    }
                    else if (t.Equals(typeof(GUI.ToolPanel)))
                    {
                        retVal = "ToolPanel";
                    }
                    else if (t.Equals(typeof(XRayOfficeNetComObject)))
                    {
                        retVal = "NetComObject";
                    }
                    else if (t.Equals(typeof(XRayOfficeComObject)))
                    {
                        retVal = "ComObject";
                    }

                    if (retVal == string.Empty)
                    {
                        // The exact type checks above take priority; the NetObject attribute is
                        // looked at only when none of them matched at this level.
                        object[] a = t.GetCustomAttributes(typeof(XRayOfficeNetObjectAttribute), true);
                        if (a.Length > 0)
                        {
                            retVal = "NetObject";
                        }
                    }

                    if (retVal != string.Empty)
                    {
                        break;
                    }
                    // The root type has a null BaseType, which ends the loop with an empty result.
                    t = t.BaseType;
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// loads the current settings.
        /// </summary>
        private void ShowCurrentSettings()
        {
            try
            {
                // Clearing first makes the method safe to call again without duplicating entries.
                tvwPanelNodes.Nodes.Clear();
                lvwRessourceSettings.Items.Clear();
                // The node and item adapters are themselves TreeNode and ListViewItem objects, so
                // they are added directly and keep their XML for the later Save.
                foreach (PanelNodeAdapter node in _adapter.GetNodeAdapters())
                {
                    tvwPanelNodes.Nodes.Add(node);
                }

                foreach (RessourceItemAdapter item in _adapter.GetRessourceAdapters())
                {
                    lvwRessourceSettings.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        #endregion

        #region Panel drag events
        
        /// <summary>
        /// Starts the dragging ...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwPanels_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The ListViewItem itself becomes the drag data; the return value of DoDragDrop is
            // ignored, so the catalog keeps its item and the same type can be added many times.
            if (e.Button == MouseButtons.Left && 
                lvwPanels.SelectedItems.Count > 0)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Checks if an item could be dragged into the tvwPanelNodes
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPanelNodes_DragEnter(object sender, DragEventArgs e)
        {
            // Only a coarse check on entry: any dragged item with a Type in its Tag is accepted,
            // and DragOver then refines the effect for the node under the cursor on every move.
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListViewItem item = (ListViewItem)(e.Data.GetData(typeof(ListViewItem)));
                if (item.Tag is Type)
                    e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Dis- and allowes the drop.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPanelNodes_DragOver(object sender, DragEventArgs e)
        {
            // Drop rules: an item whose panel type is None is never accepted. Empty space accepts
            // any other type. Only top-level nodes take children. Panel and DeskPanel accept any
            // type, and ToolPanel accepts any type but ToolPanel, as it hosts only Panel entries.
            try
            {
                e.Effect = DragDropEffects.None;
                if (e.Data.GetDataPresent(typeof(ListViewItem)))
                {
                    ListViewItem item = (ListViewItem)(e.Data.GetData(typeof(ListViewItem)));
                    Type t = item.Tag as Type;
                    if (t != null)
                    {
                        PanelType targetType = _adapter.GetPanelType(t);
                        if (targetType != PanelType.None)
                        {
                            // Drag coordinates are in screen pixels and must be converted to tree
                            // client coordinates before hit-testing.
                            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                            TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);
                            if (targetNode == null)
                            {
                                e.Effect = DragDropEffects.All;
                                return;
                            }
                            else
                            {
                                // A pointer over a child node leaves the effect at None, so
                                // nesting stops at two levels.
                                if (targetNode.Parent != null)
                                    return;

                                // Every node in this tree is added as a PanelNodeAdapter, which
                                // makes this cast hold.
                                PanelNodeAdapter pna = (PanelNodeAdapter)targetNode;
                                if (pna.Paneltype == PanelType.Panel ||
                                    pna.Paneltype == PanelType.DeskPanel)
                                {
                                    e.Effect = DragDropEffects.All;
                                }
                                else if (pna.Paneltype == PanelType.ToolPanel &&
                                        targetType != PanelType.ToolPanel)
                                {
                                    e.Effect = DragDropEffects.All;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// Adds the dragged element to the tree structures.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPanelNodes_DragDrop(object sender, DragEventArgs e)
        {
            // DragDrop is raised only when DragOver left an effect other than None, so the
            // top-level and type checks done there gate this handler as well.
            e.Effect = DragDropEffects.None;
            Point targetPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
            TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);
            ListViewItem item = (ListViewItem)(e.Data.GetData(typeof(ListViewItem)));

            if (!(item.Tag is Type))
                return;

            XmlElement addNode;
            PanelNodeAdapter receivedData;
            if (targetNode == null)
            {
                // With no node under the pointer, the panel becomes a new top-level node; the
                // second argument to CreatePanel is false here and true for a nested panel.
                addNode = _adapter.CreatePanel((Type)item.Tag, false);
                receivedData = new PanelNodeAdapter(addNode);
                tvwPanelNodes.Nodes.Add(receivedData);
                var nl = receivedData.Attributes;
            }
            else
            {
                addNode = _adapter.CreatePanel((Type)item.Tag, true);
                receivedData = new PanelNodeAdapter(addNode);
                PanelNodeAdapter sbNode = (PanelNodeAdapter)targetNode;
                // Nesting rule at drop time: a Panel or DeskPanel parent takes the new node, and a
                // ToolPanel parent takes it only when the new node is itself a Panel; in every
                // other case the created element is discarded.
                if (sbNode.Paneltype == PanelType.Panel ||
                    sbNode.Paneltype == PanelType.DeskPanel ||
                    (sbNode.Paneltype == PanelType.ToolPanel &&
                    receivedData.Paneltype == PanelType.Panel))
                {
                    sbNode.Nodes.Add(receivedData);
                    var nl = receivedData.Attributes;
                }
            }
        }

        #endregion

        #region buttons events

        /// <summary>
        /// Speichern button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for confirmation that settings.xml will be rewritten and the application
                // will close; Cancel leaves everything untouched.
                if (MessageBox.Show("XRayOffice wird nun die settings.xml neu schreiben und sich dann schließen.\r\n" +
                                    "Wollen Sie fort fahren?", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
                                == DialogResult.Cancel)
                {
                    return;
                }
                // Kill lists go first; SaveKills logs its own errors, so the rest of the save
                // continues even if it fails.
                SaveKills();
                XRayOfficeConfigFile_PanelsNode panelSection = RessourceManager.getInstance().ConfigFile.PanelsSection;
                // The section is emptied before saving, so the tree alone defines the saved
                // panels; deleted nodes simply are not written again.
                panelSection.RemoveAll();
                // tvwPanelNodes.Nodes contains PanelNodeAdapter's
                foreach (PanelNodeAdapter node in tvwPanelNodes.Nodes)
                {
                    node.Save();
                }

                XRayOfficeConfigFile_RessourceNode ressourceSection = RessourceManager.getInstance().ConfigFile.RessourcesSection;
                // The list order at this point is the saved order, so the up and down buttons and
                // drop positions decide it.
                ressourceSection.RemoveAll();
                // lvwRessourceSettings.Items contains RessourceItemAdapter's
                foreach (RessourceItemAdapter node in lvwRessourceSettings.Items)
                {
                    node.Save();
                }
                // The checkbox is passed through as the adapter's encryption choice for the
                // written file.
                _adapter.SaveConfig(chkEncrypted.Checked);

                // The dialog closes only after every step succeeded; an exception is logged and
                // leaves the dialog open with its edits.
                DialogResult = DialogResult.OK;
                Close();

            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        #endregion

        /// <summary>
        /// Shows the selected nodes additioanl info.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPanelNodes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tvwPanelNodes.SelectedNode != null)
            {
                PanelNodeAdapter selectNode = tvwPanelNodes.SelectedNode as PanelNodeAdapter;
                if (selectNode != null)
                {
                    // The grid edits the node's Attributes object in place, so changes are kept on
                    // the node and written when it is saved.
                    pgPanelAdditionalSettings.SelectedObject = selectNode.Attributes;
                }
            }
        }

        /// <summary>
        /// Retrieves the possible panels from the customASsemblys and sets the current settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSettingsConfigurator_Load(object sender, EventArgs e)
        {
            try
            {
                // DoEvents lets the wait cursor appear before the slow reflection and XML work
                // that follows.
                this.Cursor = Cursors.WaitCursor;
                System.Windows.Forms.Application.DoEvents();
                // Order of loading: application settings, kill lists, catalogs, then the
                // configured tree and list.
                pgAppSettings.SelectedObject = GetAppSettings();
                LoadKills();
                LoadPossibleTypes();
                ShowCurrentSettings();
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
            finally
            {
                // The cursor is restored even when loading throws.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Collects process and service names from every KillServices element and shows each list
        /// one name per line; child elements with other names are skipped.
        /// </summary>
        private void LoadKills()
        {
            try
            {
                XmlNodeList nl = RessourceManager.getInstance().ConfigFile.SelectNodes("XRayOffice/KillServices");
                List<string> services = new List<string>();
                List<string> processes = new List<string>();
        
                foreach (XmlNode node in nl)
                {
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        if (subNode.Name == "process")
                        {
                            processes.Add(subNode.InnerText);
                        }
                        else if (subNode.Name == "service")
                        {
                            services.Add(subNode.InnerText);
                        }
        
        
                    }
                }
                // CRLF joins match the separator that SaveKills splits on, so a load and save
                // keeps the same entries.
                txtKillProcesses.Text = string.Join("\r\n", processes.ToArray());
                txtKillServices.Text = string.Join("\r\n", services.ToArray());

            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        private void SaveKills()
        {
            try
            {
                // An existing KillServices element is reused, otherwise one is created under the
                // root node, so at most one is written by this method.
                XmlNode killNode = RessourceManager.getInstance().ConfigFile.SelectSingleNode("XRayOffice/KillServices");
                if (killNode == null)
                {
                    killNode = RessourceManager.getInstance().ConfigFile.CreateElement("KillServices");
                    RessourceManager.getInstance().ConfigFile.RootNode.AppendChild(killNode);
                }
                // XmlNode.RemoveAll drops the old children and attributes before the text boxes
                // are written back.
                killNode.RemoveAll();
        
                // RemoveEmptyEntries drops blank lines: "a\r\n\r\nb" gives two entries, "a" and
                // "b"; lines made only of spaces are not blank and are kept.
                string[] processes = txtKillProcesses.Text.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] services = txtKillServices.Text.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        
                for (int i = 0; i < processes.Length; i++)
                {
                    XmlElement procNode = RessourceManager.getInstance().ConfigFile.CreateElement("process");
                    procNode.InnerText = processes[i];
                    killNode.AppendChild(procNode);
                }
                for (int i = 0; i < services.Length; i++)
                {
                    XmlElement servNode = RessourceManager.getInstance().ConfigFile.CreateElement("service");
                    servNode.InnerText = services[i];
                    killNode.AppendChild(servNode);
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// Builds a PropertyBag describing the AppSection properties marked with
        /// XRayOfficeAdditionalSettingAttribute. The bag stores no values; its GetValue and
        /// SetValue events read and write the live AppSection by property name. Edits therefore
        /// reach the in-memory configuration at once, and nothing in this dialog restores them on
        /// Cancel. On failure the bag is returned with whatever properties were added so far.
        /// </summary>
        private PropertyBag GetAppSettings()
        {
            PropertyBag bag = new PropertyBag();
            try
            {
                PropertyInfo[] nodeProperties = RessourceManager.getInstance().ConfigFile.AppSection.GetType().GetProperties();
                foreach (PropertyInfo p in nodeProperties)
                {
                    object[] att = p.GetCustomAttributes(typeof(XRayOfficeAdditionalSettingAttribute), true);
                    if (att.Length > 0)
                    {
                        List<Attribute> attrs = new List<Attribute>();
                        XRayOfficeAdditionalSettingAttribute a = (XRayOfficeAdditionalSettingAttribute)att[0];
                        PropertySpec ps = new PropertySpec(p.Name, p.PropertyType);
                        // Boolean properties get a checkbox editor and a matching converter; every
                        // other type keeps the grid's default editing.
                        if (p.PropertyType.Equals(typeof(Boolean)))
                        {
                            attrs.Add(new EditorAttribute(typeof(TypeCheckBoxInPropertyGridEditor), typeof(System.Drawing.Design.UITypeEditor)));
                            attrs.Add(new TypeConverterAttribute(typeof(TypeBooleanConverter)));
                        }
                        // The attribute's Description becomes the help text under the grid.
                        attrs.Add(new DescriptionAttribute(a.Description));
                        if (attrs.Count > 0)
                        {
                            ps.Attributes = attrs.ToArray();
                        }
                        bag.Properties.Add(ps);
                    }
                }

                bag.GetValue += new PropertySpecEventHandler(AppNode_GetValue);
                bag.SetValue += new PropertySpecEventHandler(AppNode_SetValue);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
            return bag;
        }

        /// <summary>
        /// Writes the grid's value to the same-named property; the names come from the same type in
        /// GetAppSettings, so the lookup finds them, and any conversion error is logged.
        /// </summary>
        private void AppNode_SetValue(object sender, PropertySpecEventArgs e)
        {
            try
            {
                XRayOfficeConfigFile_AppNode appNode = RessourceManager.getInstance().ConfigFile.AppSection;
                PropertyInfo pi = appNode.GetType().GetProperty(e.Property.Name);
                pi.SetValue(appNode, e.Value, null);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// Reads the current value each time the grid asks, so the grid always shows what
        /// AppSection holds.
        /// </summary>
        private void AppNode_GetValue(object sender, PropertySpecEventArgs e)
        {
            try
            {
                XRayOfficeConfigFile_AppNode appNode = RessourceManager.getInstance().ConfigFile.AppSection;
                PropertyInfo pi = appNode.GetType().GetProperty(e.Property.Name);
                e.Value = pi.GetValue(appNode, null);
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// delete handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwPanelNodes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData matches only an unmodified Delete; the selected node is removed with its
            // children and no longer reaches the saved file.
            if (e.KeyData == Keys.Delete && tvwPanelNodes.SelectedNode != null)
            {
                tvwPanelNodes.Nodes.Remove(tvwPanelNodes.SelectedNode);
            }
        }

        #region Ressource Settings

        /// <summary>
        /// Show the settings for a selected ressource config item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwRessourceSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwRessourceSettings.SelectedItems.Count > 0)
            {
                // Only the first selected item is shown; its Attributes object is edited in place.
                RessourceItemAdapter selectedItem = lvwRessourceSettings.SelectedItems[0] as RessourceItemAdapter;
                if (selectedItem != null)
                {
                    pgRessourceAdditionalSettings.SelectedObject = selectedItem.Attributes;
                }
            }
        }
        
        /// <summary>
        /// Starts the dragging ...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwRessources_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left && 
                lvwRessources.SelectedItems.Count > 0)
            {
                // As with panels, the catalog item is the drag data and remains in the catalog
                // after the drop.
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Checks if an item could be dragged into the lvwRessourceSettings
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwRessourceSettings_DragEnter(object sender, DragEventArgs e)
        {
            // This list has no DragOver handler, so the effect chosen on entry holds for the whole
            // drag across it.
            e.Effect = DragDropEffects.None;
            // Dragging an item out of this same list puts a RessourceItemAdapter on the data
            // object, which marks a reorder rather than a new entry.
            if (e.Data.GetDataPresent(typeof(RessourceItemAdapter)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                ListViewItem item = (ListViewItem)(e.Data.GetData(typeof(ListViewItem)));
                Type t = item.Tag as Type;
                // Types carrying XRayOfficeNetObjectAttribute are accepted at once.
                object[] a = t.GetCustomAttributes(typeof(XRayOfficeNetObjectAttribute), true);
                if (a.Length > 0)
                {
                    e.Effect = DragDropEffects.All;
                    return;
                }
                // Otherwise a type is accepted only if XRayOfficeRessourceClass is one of its
                // ancestors. Example: for X : Y : XRayOfficeRessourceClass, the check fails at X,
                // then succeeds at Y whose base is that class. XRayOfficeRessourceClass itself
                // never enters the loop and stays at None.
                while (!t.Equals(typeof(XRayOfficeRessourceClass)))
                {
                    if (t.BaseType == null)
                    {
                        break;
                    }
                    if (t.BaseType.Equals(typeof(XRayOfficeRessourceClass)))
                    {
                        e.Effect = DragDropEffects.Move;
                        break;
                    }
                    t = t.BaseType;

                }
            }
        }

        /// <summary>
        /// Adds the dragged element to the valid areas.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwRessourceSettings_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            Point targetPoint = ((System.Windows.Forms.ListView)sender).PointToClient(new Point(e.X, e.Y));
            
            // Both casts hold because this list only ever contains RessourceItemAdapter items; a
            // null target means the drop hit empty space.
            RessourceItemAdapter holdData = (RessourceItemAdapter)e.Data.GetData(typeof(RessourceItemAdapter));
            RessourceItemAdapter targetItem = (RessourceItemAdapter)lvwRessourceSettings.GetItemAt(targetPoint.X, targetPoint.Y);
            if (holdData != null)
            {
                if (targetItem == holdData)
                    return;
                // The moved item lands before the target: with A, B, C, dropping A on C removes A
                // (B=0, C=1) and inserts at C's index 1, giving B, A, C.
                lvwRessourceSettings.Items.Remove(holdData);
                if (targetItem != null)
                {
                    lvwRessourceSettings.Items.Insert(targetItem.Index,holdData);
                }
                else 
                {
                    lvwRessourceSettings.Items.Add(holdData);
                }
            }
            else
            {
                ListViewItem item = (ListViewItem)(e.Data.GetData(typeof(ListViewItem)));
                if (!(item.Tag is Type))
                    return;

                // A catalog type dropped here becomes a new XML element wrapped in an adapter,
                // inserted before the target item or appended.
                XmlElement addNode = _adapter.CreateRessource((Type)item.Tag);
                RessourceItemAdapter receivedItem = new RessourceItemAdapter(addNode);
                if (targetItem != null)
                {
                    lvwRessourceSettings.Items.Insert(targetItem.Index, receivedItem);
                }
                else
                {
                    lvwRessourceSettings.Items.Add(receivedItem);
                }
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item moves; removing and reinserting it one slot
                // earlier, for example from index 2 to 1, changes the saved order, and the first
                // item does not move.
                if (lvwRessourceSettings.SelectedItems.Count > 0)
                {
                    ListViewItem selItem = lvwRessourceSettings.SelectedItems[0];
                    int index = selItem.Index;
                    if (index > 0)
                    {
                        lvwRessourceSettings.Items.Remove(selItem);
                        lvwRessourceSettings.Items.Insert(index - 1, selItem);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwRessourceSettings.SelectedItems.Count > 0)
                {
                    ListViewItem selItem = lvwRessourceSettings.SelectedItems[0];
                    int index = selItem.Index;
                    // The last item cannot move down, so index must stay below Count - 1 before it
                    // is reinserted at index + 1.
                    if (index < lvwRessourceSettings.Items.Count - 1)
                    {
                        lvwRessourceSettings.Items.Remove(selItem);
                        lvwRessourceSettings.Items.Insert(index + 1, selItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
        private void lvwRessourceSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (lvwRessourceSettings.SelectedItems.Count > 0)
            {
                // KeyCode ignores modifiers here, unlike the tree, so Shift+Delete also removes
                // the first selected item.
                if (e.KeyCode == Keys.Delete)
                {
                    lvwRessourceSettings.Items.Remove(lvwRessourceSettings.SelectedItems[0]);
                }
            }
        }

        #endregion

        /// <summary>
        /// Sort the ListView by clicking on the column header.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwPanels_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ListViewItemComparer.Sort(lvwPanels, e, ref _nLvwPanels_sortColumn);
        }

        /// <summary>
        /// Sort the ListView by clicking on the column header.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwRessources_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ListViewItemComparer.Sort(lvwRessources, e, ref _nLvwRessources_sortColumn);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything to the file.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void lvwRessourceSettings_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            try
            {
                // Starts a drag of a configured item, which the list's own DragEnter and DragDrop
                // treat as a reorder.
                if (e.Button == MouseButtons.Left &&
                    lvwRessourceSettings.SelectedItems.Count > 0)
                {
                    DoDragDrop(e.Item, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }
    }
}
