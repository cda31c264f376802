/*
 * Builds a sample panel that shows how the program's services are used: rights registration, the
 * messenger, settings and logging. The constructor lays out the controls, then registers with each
 * service. It applies a stored background colour and keeps it in step with that setting, fills the
 * list with five demo rows, and logs the result. The button adds a fixed row and raises a stored
 * counter by one.
 */
#region using

using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using XRayOffice;
using XRayOffice.Messaging;
using XRayOfficeCore.AccessManagement;
using XRayOfficeCore.Configuration;
using XRayOfficeCore.Messaging;
using XRayOfficeCore.Properties;
using Color = System.Drawing.Color;
#endregion
namespace XRayOfficeCore.GUI
{
	[XRayOfficePanel("Beispiel Panel", "Beschreibung des Beispielpanels")]
	[de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.AccessUid("f5c0d1d3-9b91-420f-99b6-5e9953edd94d")]
	public partial class frmXRayOfficeSamplePanel : Panel
	{
		#region ctor

		public frmXRayOfficeSamplePanel()
		{
			// Any exception is logged and swallowed, so the constructor never throws, but the
			// panel may then be only partly set up.
			try
			{
				InitializeComponent();

				var rightsServer = RessourceManager.getInstance().RightsServer;

				System.Drawing.Image icon = null;

				// Without a rights server the panel and group box get no rights registration, and
				// construction carries on.
				if (rightsServer != null)
				{
					rightsServer.AddResource(Properties.Resources.ResourceManager);
					rightsServer.AddRightsCommandControl(GetAccessUid(), this, this.Icon);
					rightsServer.AddRightsCommandControl(new Guid("e42b7e6d-a8de-4af2-a423-5828674e65ef"), GetAccessUid(),
					                                      grbSample, icon);
				}

				Messenger.getInstance().Register(this, MessengerTest, "MessengerTest");



				// Green is the default when no stored value exists. The value is applied at once,
				// and ValueChanged re-applies later changes.
				var colorSetting = SettingsManager.getInstance().GetProperty("frmXRayOfficeSamplePanel/backcolor",
				                                                             Color.Green);
				BackColor = colorSetting.Value;
				colorSetting.DisplayName = "Hintergrundfarbe";
				colorSetting.ValueChanged += colorSetting_ValueChanged;

				var xStruct = SettingsManager.getInstance().GetSettingStructureElement("frmXRayOfficeSamplePanel");
				xStruct.DisplayName = "Beispiel Panel";
				xStruct.Description = "Das Panel um Grundfunktionalitäten von XRayOffice zu zeigen.";

				SettingsManager.DataChanged += SettingsManager_DataChanged;

				Logger.getInstance().Write(new LogInfo("Die Instanziierung des Sample Panels hat geklappt.",
				                                       LogType.Info));

				listView1.AllowColumnReorder = true;
				var str = new System.Collections.Generic.List<string>();
				// Row i gets the values i+1 to i+4: i=0 gives 1,2,3,4 and i=4 gives 5,6,7,8.
				// Reusing the list is fine because ToArray copies it before each item is built.
				for (int i = 0; i < 5; i++)
				{
					str.Clear();
					str.Add((i + 1).ToString());
					str.Add((i + 2).ToString());
					str.Add((i + 3).ToString());
					str.Add((i + 4).ToString());
					var lvi = new ListViewItem(str.ToArray());
					listView1.Items.Add(lvi);
				}
			}
			catch (Exception ex)
			{
				Logger.getInstance().Write(ex,
				                           "Die Instanziierung des Sample Panels hat NICHT!!! geklappt.",
				                           LogType.Error);
			}
		}

		#endregion

		#region Eigenschaften
        
		#region AdditionalProperty

		private string _strAdditionalProperty;

		[XRayOfficeAdditionalSetting("Dies ist ein über das settings.xml setzbares Attribut")]
		public string AdditionalProperty
		{
			get { return _strAdditionalProperty; }
			set { _strAdditionalProperty = value; }
		}

		#endregion

		#endregion

		#region eventhandler und methoden

		void colorSetting_ValueChanged(object sender, SettingPropertyEventArgs<Color> e)
		{
			BackColor = e.Property.Value;
			Logger.getInstance().Write("Farbe geändert", LogType.Debug);
		}

		private void SettingsManager_DataChanged(object sender, EventArgs e)
		{
		}


		private void MessengerTest(object sender, object args)
		{
			// Messages may arrive on another thread, so the call is re-run on the UI thread. The
			// return stops the box from showing twice.
			if (InvokeRequired)
			{
				Invoke(new ThreadStart(delegate { MessengerTest(sender, args); }));
				return;
			}

			MessageBox.Show(args.ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}


		#endregion

		private void button1_Click(object sender, EventArgs e)
		{
			var lvi = new ListViewItem(new string[] { "A", "B", "C", "D" });
			listView1.Items.Add(lvi);

			// Reads the counter with 0 as its default, adds one and assigns it back through Value.
			SettingProperty<int> setcount = SettingsManager.getInstance().GetProperty<int>("testcounter/counter", 0);
			setcount.Value += 1;
		}


	}
}
