namespace XRayOfficeCore.GUI
{
    partial class frmXRayOfficeSamplePanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grbSample = new de.Bravavex.MELTEFEN.Controls.GroupBox();
            this.txtBox1 = new System.Windows.Forms.TextBox();
            this.listView1 = new XRayOfficeCore.GUI.Controls.ListView();
            this.columnHeaderA = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderB = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderC = new System.Windows.Forms.ColumnHeader();
            this.XYZ = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.grbSample.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbSample
            // 
            this.grbSample.Controls.Add(this.txtBox1);
            this.grbSample.Location = new System.Drawing.Point(23, 35);
            this.grbSample.Name = "grbSample";
            this.grbSample.Size = new System.Drawing.Size(212, 83);
            this.grbSample.TabIndex = 0;
            this.grbSample.TabStop = false;
            this.grbSample.Text = "groupBox1";
            // 
            // txtBox1
            // 
            this.txtBox1.Location = new System.Drawing.Point(72, 49);
            this.txtBox1.Name = "txtBox1";
            this.txtBox1.Size = new System.Drawing.Size(100, 20);
            this.txtBox1.TabIndex = 0;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderA,
            this.columnHeaderB,
            this.columnHeaderC,
            this.XYZ});
            this.listView1.FullRowSelect = true;
            this.listView1.GUID = new System.Guid("4f94a280-d0a4-402e-a898-d25a716bc473");
            this.listView1.LineBackGroundColor1 = System.Drawing.Color.AliceBlue;
            this.listView1.LineBackGroundColor2 = System.Drawing.Color.White;
            this.listView1.Location = new System.Drawing.Point(34, 161);
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.Size = new System.Drawing.Size(413, 244);
            this.listView1.TabIndex = 1;
            this.listView1.UseBackGroundColors = true;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderA
            // 
            this.columnHeaderA.Name = "columnHeaderA";
            this.columnHeaderA.Text = "Spalte1";
            // 
            // columnHeaderB
            // 
            this.columnHeaderB.Name = "columnHeaderB";
            this.columnHeaderB.Text = "Spalte2";
            // 
            // columnHeaderC
            // 
            this.columnHeaderC.Name = "columnHeaderC";
            this.columnHeaderC.Text = "Spalte3";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(483, 398);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmXRayOfficeSamplePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 467);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.grbSample);
            this.Name = "frmXRayOfficeSamplePanel";
            this.Text = "frmXRayOfficeSamplePanel";
            this.grbSample.ResumeLayout(false);
            this.grbSample.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtBox1;
        private de.Bravavex.MELTEFEN.Controls.GroupBox grbSample;
        private XRayOfficeCore.GUI.Controls.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeaderA;
        private System.Windows.Forms.ColumnHeader columnHeaderB;
        private System.Windows.Forms.ColumnHeader columnHeaderC;
        private System.Windows.Forms.ColumnHeader XYZ;
        private System.Windows.Forms.Button button1;
    }
}
