using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls;
using System.IO;
using System.Xml;
using de.Bravavex.MELTEFEN.XRayOffice.Configuration;
using System.Threading;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using System.Drawing.Design;
using System.ComponentModel.Design;
using XRayOfficeCore.AccessManagement;
using XRayOfficeCore.Properties;
using XRayOfficeCore.GUI;

namespace XRayOfficeCore.Configuration
{
    /// <summary>
    /// Tool panel that shows every application setting in a property grid and lets superusers
    /// export the setting texts as a resource file or as a wiki outline.
    /// </summary>
    [AccessUid("73c924af-2f64-40c6-bd70-b127eab2227c")]
    [XRayOfficePanel("Einstellungen","Tool um die Werte der applikationsspezifischen Settings zu editieren.")]
    public class frmSettingsGrid : ToolPanel
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PropertyGrid pgSettings;
        private de.Bravavex.MELTEFEN.Controls.ToolStripButton tsbtnCreateFile;
        private de.Bravavex.MELTEFEN.Controls.ToolStripComboBox tscmbTextFileType;

        /// <summary>
        /// Set once the main form starts closing. The SettingsManager handlers stay subscribed, so
        /// they check this flag instead.
        /// </summary>
        private bool _bIsClosing = false;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pgSettings = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // pgSettings
            // 
            this.pgSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pgSettings.Location = new System.Drawing.Point(0, 0);
            this.pgSettings.Name = "pgSettings";
            this.pgSettings.Size = new System.Drawing.Size(292, 266);
            this.pgSettings.TabIndex = 0;
            // 
            // frmSettingsGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.pgSettings);
            this.Name = "frmSettingsGrid";
            this.Text = "Settings";
            this.ResumeLayout(false);
        }
        
        public frmSettingsGrid()
        {
            InitializeComponent();
            Text = Properties.Resources.SettingsCategory;
            
            VirtualSlider vs = new VirtualSlider(this, pgSettings);

            foreach (Control c in pgSettings.Controls)
            {
                System.Windows.Forms.ToolStrip ts = c as System.Windows.Forms.ToolStrip;
                if(ts!=null)
                {
                    // Item an Position 2 entfernen, da dies der große Button zum "Nach Kategorie anordnen" ist..
                    ts.Items.RemoveAt(2);

                    // The export controls are appended to the grid's own toolbar after the removal
                    // above, so they end up at the far right.
                    tscmbTextFileType = new de.Bravavex.MELTEFEN.Controls.ToolStripComboBox();
                    tscmbTextFileType.Items.Add("ResourceFile");
                    tscmbTextFileType.Items.Add("ResourceFile Diff");
                    tscmbTextFileType.Items.Add("Wiki_Struktur");
                    ts.Items.Add(tscmbTextFileType);

                    tsbtnCreateFile = new de.Bravavex.MELTEFEN.Controls.ToolStripButton();
                    tsbtnCreateFile.Image = Icons.Common.Record;
                    tsbtnCreateFile.Click += new EventHandler(tsbtnCreateFile_Click);
                    tsbtnCreateFile.ToolTipText = "File aus aktuellen Settings generieren";
                    tsbtnCreateFile.ImageTransparentColor = Color.Magenta;
                    ts.Items.Add(tsbtnCreateFile);

                }
            }


            IRightsServer rs = RessourceManager.getInstance().RightsServer;
            if(rs != null)
            {
                rs.AddRightsCommandControl(GetAccessUid(), this, this.Icon);
                rs.AddResourceString(GetAccessUid().ToString(), "Settings");

                // The button and the combo box are registered under the same Guid, so one right
                // controls both and only superusers get them.
                IRightsCommand cmd = rs.AddRightsCommandControl(new Guid("40605f4c-b6a9-4e30-95a7-d89694b017bb"), tsbtnCreateFile,(Image)null);
                cmd.SuperUserOnly = true;

                cmd = rs.AddRightsCommandControl(new Guid("40605f4c-b6a9-4e30-95a7-d89694b017bb"), tscmbTextFileType, (Image)null);
                cmd.SuperUserOnly = true;
            }

            RessourceManager.getInstance().CurrentUserChanged += new CurrentUserChanged_Handler(frmSettingsGrid_CurrentUserChanged);
            RessourceManager.getInstance().XRayOfficeMainForm.FormClosing += new FormClosingEventHandler(XRayOfficeMainForm_FormClosing);

            // Eigenschaft für das verwenden der DisplayName-Eigenschaft überwachen...
            SettingProperty<bool>  probUseDisplayNames = SettingsManager.getInstance().GetProperty<bool>("SettingsManager/UseDisplayNames",true);
            // The display-name switch changes the labels of every row, so the grid has to be
            // rebuilt, not just repainted.
            probUseDisplayNames.ValueChanged += new EventHandler<SettingPropertyEventArgs<bool>>(probUseDisplayNames_ValueChanged);
            SettingsManager.DataChanged += new EventHandler(SettingsManager_DataChanged);
            SettingsManager.DataAdded += new EventHandler(SettingsManager_DataAdded);
            pgSettings.SelectedObjectsChanged += new EventHandler(pgSettings_SelectedObjectsChanged);
            
            // Initial bag. Later rebuilds happen in SettingsManager_DataAdded and
            // frmSettingsGrid_CurrentUserChanged.
            pgSettings.SelectedObject = new SettingPropertyBag( SettingsManager.getInstance().Items );  

        }

        /// <summary>
        /// Mono's property grid builds its toolbar anew for every selected object, without the
        /// export items; they are put back as the constructor placed them.
        /// </summary>
        void pgSettings_SelectedObjectsChanged(object sender, EventArgs e)
        {
            foreach (Control c in pgSettings.Controls)
            {
                System.Windows.Forms.ToolStrip ts = c as System.Windows.Forms.ToolStrip;
                if (ts != null && tsbtnCreateFile != null && !ts.Items.Contains(tsbtnCreateFile))
                {
                    ts.Items.RemoveAt(2);
                    ts.Items.Add(tscmbTextFileType);
                    ts.Items.Add(tsbtnCreateFile);
                }
            }
        }

        #region Complete Refresh der Anzeige zu Änderung der UseDisplayName-Eigenschaft
        /// <summary>
        /// Complete Refresh der Anzeige zu Änderung der UseDisplayName-Eigenschaft...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void probUseDisplayNames_ValueChanged(object sender, SettingPropertyEventArgs<bool>  e)
        {
            // The manager instance is passed as sender on purpose, because
            // SettingsManager_DataAdded only rebuilds when the sender is a SettingsManager.
            SettingsManager_DataAdded(SettingsManager.getInstance(), EventArgs.Empty);
        }
        #endregion

        #region Generierung von Textdateien aus Konfigurationsdaten


        /// <summary>
        /// Event-Handler für den Button mit welchem eine XML-File mit entsprechenden Meta-Daten erzeugt werden kann...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnCreateFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (tscmbTextFileType.SelectedItem.ToString() == "ResourceFile")
                {
                    CreateResourceFile(false);
                }
                else if (tscmbTextFileType.SelectedItem.ToString() == "ResourceFile Diff")
                {
                    CreateResourceFile(true);
                }
                else if (tscmbTextFileType.SelectedItem.ToString() == "Wiki_Struktur")
                {
                    CreateWikiStructureFile();
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }

        }

        /// <summary>
        /// Legt ein Text-Datei an, welche die Strucktur einer Setting-Datei im MediaWiki-Markup beschreibt.
        /// Dies ist notwendig für die Artikel, welche die Settings und die Software-Architektur des XRayOffice beschreiben...
        /// </summary>
        private void CreateWikiStructureFile()
        {
            try
            {
                StringBuilder strBuilder = new StringBuilder();

                // Liste sortieren....
                List<ISettingItem> listSettingItems = new List<ISettingItem>();
                listSettingItems = SettingsManager.getInstance().Items;
                // Sorted by DisplayName so the wiki outline is alphabetical on every level.
                listSettingItems.Sort(new SettingItemComparer());

                // Items durchlaufen und formatieren...
                foreach (ISettingItem item in listSettingItems)
                {
                    AddItemToWikiStructure(item, strBuilder, 1);
                }

                SaveFileDialog saveDlg = new SaveFileDialog();
                // If the dialog is cancelled, the text already built is discarded and no file is
                // written.
                if(saveDlg.ShowDialog() == DialogResult.OK)
                {
                    string strFilename = saveDlg.FileName;
                    StreamWriter sw = new StreamWriter(strFilename);
                    sw.Write(strBuilder.ToString());
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// SortAlgorithmus für SettingItems...
        /// </summary>
        internal class SettingItemComparer : IComparer<ISettingItem>
        {

            public int Compare(ISettingItem x, ISettingItem y)
            {
                // Culture-sensitive comparison. A null DisplayName sorts before any text.
                return  String.Compare(x.DisplayName, y.DisplayName); 
            }
        }


        /// <summary>
        /// Fügt ein Item in eine Wiki-Struktur ein
        /// </summary>
        /// <param name="item"></param>
        /// <param name="strBuilder"></param>
        private void AddItemToWikiStructure(ISettingItem item, StringBuilder strBuilder, int nIndent)
        {

            // Hidden items are left out together with all their children. The indent is one space
            // per level before "* ", so level 1 gives " * " and level 2 gives "  * ".
            if (item.Hidden == false)
            {
                // Spezielle Formatierungen
                string strIndent = "* ".PadLeft(nIndent + 2, ' ');
                // In MediaWiki markup, three quotes make bold and five make bold italic. Bold
                // italic marks superuser-only entries.
                string strFormatChar = "'''";
                if(item.SuperUserOnly)
                {
                    strFormatChar = "'''''";
                }

                // Prüfung von structure element und property element
                if (item is SettingStructureElement)
                {
                    // Element in den Puffer schreiben...
                    strBuilder.Append(String.Format("{0}{3}{1}{3} {2}\r\n", strIndent, item.DisplayName, item.Description, strFormatChar));


                    // Sub-Elemente verarbeiten...                 
                    nIndent++;

                    SettingStructureElement elemStruct = item as SettingStructureElement;

                    // Auch Liste Sortieren...
                    List<ISettingItem> listSettingItems = new List<ISettingItem>();
                    // Sub-lists are sorted the same way, so every level of the outline is
                    // alphabetical.
                    listSettingItems = elemStruct.Items;
                    listSettingItems.Sort(new SettingItemComparer());

                    // Items durchlaufen und formatieren...
                    foreach (ISettingItem subItem in listSettingItems)
                    {
                        AddItemToWikiStructure(subItem, strBuilder, nIndent);
                    }
                    nIndent--;
                }
                else if (item is SettingPropertyBase)
                {
                    SettingPropertyBase prop = item as SettingPropertyBase;
                    // The type shown is the runtime type of the current value, not a declared
                    // type.
                    string strTypeName = prop.ObjValue.GetType().Name;

                    string strValue = String.Format("{0}{5}{1}{5} (''{2}'') {3} ({4})\r\n", strIndent, item.DisplayName, strTypeName, item.Description, item.FullPath, strFormatChar);

                    strBuilder.Append(strValue);

                }
            }
        }

        /// <summary>
        /// Legt ein resource (XML-File) an, welcher die Texte der Values/Categories/Elements usw. wiederspiegelt... 
        /// </summary>
        private void CreateResourceFile(bool bDiff)
        {
            // Datei-Struktur aufbauen...
            XmlDocument xDoc = new XmlDocument();
            // The empty resx template supplies the header. New data elements go under the node
            // after the document's first child.
            xDoc.LoadXml(Properties.Resources.EmptyResourceFile);

            //Root-Element abfragen
            XmlNode root = xDoc.FirstChild.NextSibling;

            // Unlike the wiki export, the top-level items are not sorted here, so they follow the
            // manager's order.
            foreach (ISettingItem item in SettingsManager.getInstance().Items)
            {
                AddItemToXML(xDoc, root, item, bDiff);
            }


            // Datei speichern....
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = ".resx";
            saveDlg.FileName = "SettingsTexts.resx";
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                xDoc.Save(saveDlg.FileName);

                // Default-Version der Datei, wird nur mit dem Code kopiert...
                FileInfo fiDefaultFile = new FileInfo(saveDlg.FileName);
                // Removes the last five characters, ".resx", and writes a copy alongside, so
                // "SettingsTexts.resx" also gives "SettingsTexts.de.resx". An existing copy is
                // overwritten. This must run after Save, since it copies the saved file.
                fiDefaultFile.CopyTo(Path.Combine(fiDefaultFile.DirectoryName, fiDefaultFile.Name.Substring(0, fiDefaultFile.Name.Length - 5) + ".de.resx"), true);
            }
        }

        /// <summary>
        /// Ein XMLKnoten rekursiv hinzufügen...
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="root"></param>
        /// <param name="item"></param>
        /// <param name="bDiff"></param>
        private void AddItemToXML(XmlDocument xDoc, XmlNode root, ISettingItem item, bool bDiff)
        {

            if (item.Hidden == false)
            {
                // GetString returns null when no text exists under this key. In diff mode only
                // such entries are written. Without a texts resource (as SettingItem reads it)
                // there is no text at all.
                string strRes = SettingsManager.ResourceManager != null ? SettingsManager.ResourceManager.GetString(item.FullPath) : null;
                // Wenn diff, dann wird prüfen ob der Eintrag Existiert, falls ja dann nicht anhängen...
                if (!bDiff || strRes == null)
                {
                    // Element anhängen...
                    XmlElement rootItem = xDoc.CreateElement("data");
                    rootItem.SetAttribute("name", item.FullPath);
                    // Keeps leading and trailing whitespace in the text, as resx data entries do.
                    rootItem.SetAttribute("xml:space", "preserve");

                    // Value...
                    XmlElement rootItemText = xDoc.CreateElement("value");
                    // The value stays empty when there is no display name or it equals the
                    // internal name, so nothing redundant is written as a translation.
                    if (item.DisplayName.Trim().Length > 0 && item.Name != item.DisplayName)
                    {
                        rootItemText.InnerText = item.DisplayName;
                    }
                    rootItem.AppendChild(rootItemText);

                    // SubElement anhängen...
                    root.AppendChild(rootItem);

                    // Description..
                    rootItem = xDoc.CreateElement("data");
                    // Each item produces two entries, for example "A/B" and "A/B_description".
                    // Both are written or both are skipped.
                    rootItem.SetAttribute("name", item.FullPath + "_description");
                    rootItem.SetAttribute("xml:space", "preserve");

                    // Value...
                    rootItemText = xDoc.CreateElement("value");
                    if (item.Description.Trim().Length > 0)
                    {
                        rootItemText.InnerText = item.Description;
                    }
                    rootItem.AppendChild(rootItemText);

                    root.AppendChild(rootItem);
                }

                // Bei Bedarf SubElement hinzufügen....
                if (item is SettingStructureElement)
                {
                    // Children are visited even when the parent's own entries were skipped in diff
                    // mode, so new sub-settings under existing elements still get exported.
                    SettingStructureElement elementStruct = item as SettingStructureElement;
                    {
                        foreach (ISettingItem subItem in elementStruct.Items)
                        {
                            AddItemToXML(xDoc, root, subItem, bDiff);
                        }
                    }
                }
            }
        }
        #endregion


        #region EventHandling - SettingsManager Events
        

        /// <summary>
        /// Handelt eine neue Einstellung ab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SettingsManager_DataAdded(object sender, EventArgs e)
        {
            // Bei Bedarf für das Control-Update im Main-Thread andocken...
            if(this.InvokeRequired)
            {
                // Re-posts the call to the UI thread and returns, because controls must not be
                // touched from the raising thread.
                this.BeginInvoke(new ThreadStart(delegate() { SettingsManager_DataAdded(sender, e); }));
                return;
            }
            try
            {
                // Skips rebuilding while the application shuts down, since these events are never
                // unsubscribed.
                if (!_bIsClosing)
                {
                    SettingsManager sm = sender as SettingsManager;
                    if (pgSettings != null && sm != null)
                    {
                        // A new bag is needed here, because an added setting needs a new grid row.
                        // A plain Refresh only redraws existing rows.
                        pgSettings.SelectedObject = new SettingPropertyBag(sm.Items);
                    }
                }
            }
            catch (NullReferenceException)
            {
                // Es kann vorkommen, dass diese Methode nach dem Schließen des Dialogs noch gefeuert wird... Da kann es dann zu einer Exceptioni kommen, weil die Basis-Objekte gelöscht sind...
                // Diese Exception kann aber ignoriert werden, da der Dialog nicht mehr sichtbar ist.
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }
        }

        /// <summary>
        /// Handelt eine geänderte Einstellung ab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SettingsManager_DataChanged(object sender, EventArgs e)
        {
            // Bei Bedarf für das Control-Update im Main-Thread andocken...
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(delegate() { SettingsManager_DataChanged(sender, e); }));
                return;
            }
            try
            {
                if (!_bIsClosing)
                {
                    // Changed values only need a repaint. The rows stay the same.
                    pgSettings.Refresh();
                }
            }
            catch (NullReferenceException)
            {
                // Es kann vorkommen, dass diese Methode nach dem Schließen des Dialogs noch gefeuert wird... Da kann es dann zu einer Exceptioni kommen, weil die Basis-Objekte gelöscht sind...
                // Diese Exception kann aber ignoriert werden, da der Dialog nicht mehr sichtbar ist.
            }
            catch (Exception ex)
            {
                Logger.getInstance().Write(ex, LogType.Error);
            }

        }

        /// <summary>
        /// Wenn das Formular geschlossen wird, das Ereignis abhändeln, damit einige Events deaktiviert werden können...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void XRayOfficeMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the user-change event is removed here. DataAdded and DataChanged remain
            // attached and rely on this flag.
            _bIsClosing = true;

            // den Event wieder abmelten...
            RessourceManager.getInstance().CurrentUserChanged -= new CurrentUserChanged_Handler(frmSettingsGrid_CurrentUserChanged);
        }

        /// <summary>
        /// Zeigt die Settings neu an, wenn der User gewechselt wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void frmSettingsGrid_CurrentUserChanged(User sender, EventArgs args)
        {
            // With no logged-in user the grid is emptied. Any user gets a fresh bag, so the rows
            // match that user's rights.
            if (sender != null)
            {
                pgSettings.SelectedObject = new SettingPropertyBag(SettingsManager.getInstance().Items);
            }
            else
            {
                pgSettings.SelectedObject = null;
            }
        }
        #endregion
    }
}
