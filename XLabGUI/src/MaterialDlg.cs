/*
 * Edits one MaterialClass reached through an owner object whose kind is given by eXLabTypes. The
 * constructor casts the owner to get its material and copies the name, density and components into
 * the text boxes and the grid. The add-element handler appends rows picked in the periodic table,
 * and remove drops the current row. Only the OK handler writes back: it checks every field, then
 * creates a material if the owner had none, overwrites name and density and replaces the whole
 * component list in grid order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace XLabGUI
{
	/// <summary>
	/// Edits the material of a filter, an absorber, a quantum efficiency or the object scatter
	/// material: its name, density and element components. Elements are picked in the periodic
	/// table (PeriodensystemDlg). OK writes the material into its owner and leaves the name in
	/// Data, the new value of the edited property; it is refused while the name is empty, the
	/// density is no number of at least 0, a fraction no number greater than 0, or no element is
	/// given.
	/// </summary>
	public class MaterialDlg : System.Windows.Forms.Form
	{
		private object m_objOwner;
		private eXLabTypes m_eType;
		/// <summary>
		/// Stays null when the owner had no material or its type is not in the constructor's
		/// switch; OK then creates a fresh MaterialClass.
		/// </summary>
		private MaterialClass m_objMaterial;
		/// <summary>
		/// Null until OK succeeds, so Data stays null after Cancel.
		/// </summary>
		private object m_objData;

		private System.Windows.Forms.Label m_lblName;
		private System.Windows.Forms.TextBox m_txtName;
		private System.Windows.Forms.Label m_lblDensity;
		private System.Windows.Forms.TextBox m_txtDensity;
		private System.Windows.Forms.DataGridView m_grdComponents;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colElement;
		private System.Windows.Forms.DataGridViewTextBoxColumn m_colFraction;
		private System.Windows.Forms.Button m_btnAddElement;
		private System.Windows.Forms.Button m_btnRemove;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;

		public MaterialDlg(object objOwner, eXLabTypes eType)
		{
			InitializeComponent();
			m_objOwner = objOwner;
			m_eType = eType;
			// Each cast throws InvalidCastException when the owner does not match eType.
			switch (eType)
			{
				case eXLabTypes.FILTER:
					m_objMaterial = ((SimpleFilter)objOwner).Material;
					break;
				case eXLabTypes.ABSORBER:
					m_objMaterial = ((AbsorberClass)objOwner).Material;
					break;
				case eXLabTypes.QUANTUMEFFICIENCE:
					m_objMaterial = ((QuantumEfficiency)objOwner).Material;
					break;
				case eXLabTypes.OBJECTSCATTER:
					m_objMaterial = (MaterialClass)objOwner;
					break;
			}
			if (m_objMaterial != null)
			{
				m_txtName.Text = m_objMaterial.MaterialName;
				// The current culture is used here and in the OK parse, so a value shown as 2,7
				// under a comma-decimal culture is read back as 2.7.
				m_txtDensity.Text = m_objMaterial.Density.ToString(CultureInfo.CurrentCulture);
				foreach (MaterialComponent comp in m_objMaterial.Components)
				{
					m_grdComponents.Rows.Add(comp.Element, comp.Fraction.ToString(CultureInfo.CurrentCulture));
				}
			}
			else
			{
				// A new material starts at density 0, which passes the OK check and which the
				// add-element handler treats as unset.
				m_txtDensity.Text = "0";
			}
		}

		/// <summary>
		/// The new material name, set when the dialog ends with OK.
		/// </summary>
		public object Data
		{
			get { return m_objData; }
		}

		private void m_btnAddElement_Click(object sender, EventArgs e)
		{
			ElementClass element = new ElementClass();
			using (PeriodensystemDlg dlg = new PeriodensystemDlg(m_btnAddElement, element))
			{
				// The table slides open to its own size, not to the frame's default.
				dlg.EndSize = dlg.Size;
				dlg.ShowDialog(this);
			}
			// Only an element button sets the atomic number; the close button leaves it 0.
			if (element.Kennzahl == 0)
				return;
			// Defaults come from the first element only: with an empty grid, a blank name becomes
			// its symbol and a blank or 0 density becomes its density. Later elements change
			// neither.
			if (m_grdComponents.Rows.Count == 0)
			{
				if (m_txtName.Text.Trim() == string.Empty)
					m_txtName.Text = element.Kurzzeichen;
				if (m_txtDensity.Text.Trim() == string.Empty || m_txtDensity.Text.Trim() == "0")
					m_txtDensity.Text = element.Density.ToString(CultureInfo.CurrentCulture);
			}
			// Rows.Count is read before the add, so the first row gets fraction 1 and every later
			// row 0, which OK refuses until the user types a value above 0.
			m_grdComponents.Rows.Add(element.Kurzzeichen, (m_grdComponents.Rows.Count == 0 ? 1.0 : 0.0).ToString(CultureInfo.CurrentCulture));
		}

		private void m_btnRemove_Click(object sender, EventArgs e)
		{
			if (m_grdComponents.CurrentRow != null)
				m_grdComponents.Rows.Remove(m_grdComponents.CurrentRow);
		}

		private void m_btnOK_Click(object sender, EventArgs e)
		{
			double dDensity;
			List<MaterialComponent> listComponents = new List<MaterialComponent>();
			// Errors are appended rather than returned at once, so one message lists every problem
			// found.
			string strError = string.Empty;
			if (m_txtName.Text.Trim() == string.Empty)
				strError += "Please enter a material name.\n";
			if (!double.TryParse(m_txtDensity.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dDensity) || dDensity < 0)
				strError += "The density must be a number of at least 0.\n";
			foreach (DataGridViewRow row in m_grdComponents.Rows)
			{
				double dFraction;
				// An empty cell converts to an empty string and fails the parse, so it is reported
				// like a fraction of 0.
				if (!double.TryParse(Convert.ToString(row.Cells[1].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out dFraction) || dFraction <= 0)
					strError += "The fraction of " + row.Cells[0].Value + " must be a number greater than 0.\n";
				listComponents.Add(new MaterialComponent((string)row.Cells[0].Value, dFraction));
			}
			if (listComponents.Count == 0)
				strError += "Please add an element.\n";
			if (strError != string.Empty)
			{
				MessageBox.Show(this, strError, this.Text);
				return;
			}

			if (m_objMaterial == null)
			{
				m_objMaterial = new MaterialClass();
				switch (m_eType)
				{
					case eXLabTypes.FILTER:
						((SimpleFilter)m_objOwner).Material = m_objMaterial;
						break;
					case eXLabTypes.ABSORBER:
						((AbsorberClass)m_objOwner).Material = m_objMaterial;
						break;
					case eXLabTypes.QUANTUMEFFICIENCE:
						((QuantumEfficiency)m_objOwner).Material = m_objMaterial;
						break;
				}
			}
			m_objMaterial.MaterialName = m_txtName.Text.Trim();
			m_objMaterial.Density = dDensity;
			// Components are replaced, not merged, so rows removed in the grid disappear from the
			// material.
			m_objMaterial.DeleteAllComponents();
			foreach (MaterialComponent comp in listComponents)
			{
				m_objMaterial.AddComponent(comp);
			}
			m_objData = m_objMaterial.MaterialName;
			// Setting DialogResult closes the modal dialog; the early return above keeps it open
			// while errors remain.
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.m_lblName = new System.Windows.Forms.Label();
			this.m_txtName = new System.Windows.Forms.TextBox();
			this.m_lblDensity = new System.Windows.Forms.Label();
			this.m_txtDensity = new System.Windows.Forms.TextBox();
			this.m_grdComponents = new System.Windows.Forms.DataGridView();
			this.m_colElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_colFraction = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_btnAddElement = new System.Windows.Forms.Button();
			this.m_btnRemove = new System.Windows.Forms.Button();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_grdComponents)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblName
			// 
			this.m_lblName.Location = new System.Drawing.Point(12, 15);
			this.m_lblName.Size = new System.Drawing.Size(100, 20);
			this.m_lblName.Text = "Material name";
			// 
			// m_txtName
			// 
			this.m_txtName.Location = new System.Drawing.Point(120, 12);
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.Size = new System.Drawing.Size(160, 20);
			// 
			// m_lblDensity
			// 
			this.m_lblDensity.Location = new System.Drawing.Point(12, 41);
			this.m_lblDensity.Size = new System.Drawing.Size(100, 20);
			this.m_lblDensity.Text = "Density (g/cm³)";
			// 
			// m_txtDensity
			// 
			this.m_txtDensity.Location = new System.Drawing.Point(120, 38);
			this.m_txtDensity.Name = "m_txtDensity";
			this.m_txtDensity.Size = new System.Drawing.Size(80, 20);
			// 
			// m_colElement
			// 
			this.m_colElement.HeaderText = "Element";
			this.m_colElement.Name = "m_colElement";
			this.m_colElement.ReadOnly = true;
			// 
			// m_colFraction
			// 
			this.m_colFraction.HeaderText = "Fraction";
			this.m_colFraction.Name = "m_colFraction";
			// 
			// m_grdComponents
			// 
			this.m_grdComponents.AllowUserToAddRows = false;
			this.m_grdComponents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.m_colElement, this.m_colFraction });
			this.m_grdComponents.Location = new System.Drawing.Point(12, 68);
			this.m_grdComponents.Name = "m_grdComponents";
			this.m_grdComponents.RowHeadersVisible = false;
			this.m_grdComponents.Size = new System.Drawing.Size(268, 130);
			// 
			// m_btnAddElement
			// 
			this.m_btnAddElement.Location = new System.Drawing.Point(12, 204);
			this.m_btnAddElement.Name = "m_btnAddElement";
			this.m_btnAddElement.Size = new System.Drawing.Size(100, 23);
			this.m_btnAddElement.Text = "Add element...";
			this.m_btnAddElement.Click += new System.EventHandler(this.m_btnAddElement_Click);
			// 
			// m_btnRemove
			// 
			this.m_btnRemove.Location = new System.Drawing.Point(118, 204);
			this.m_btnRemove.Name = "m_btnRemove";
			this.m_btnRemove.Size = new System.Drawing.Size(75, 23);
			this.m_btnRemove.Text = "Remove";
			this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(124, 240);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.Text = "OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(205, 240);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.Text = "Cancel";
			// 
			// MaterialDlg
			// 
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 275);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_lblName, this.m_txtName, this.m_lblDensity, this.m_txtDensity, this.m_grdComponents, this.m_btnAddElement, this.m_btnRemove, this.m_btnOK, this.m_btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MaterialDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Material";
			((System.ComponentModel.ISupportInitialize)(this.m_grdComponents)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
