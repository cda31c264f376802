/*
 * Extends the WinForms property grid so that every edit triggers a refresh and every property tab
 * it creates is an XLabGUI.PropertyTab, which limits the properties shown for ICustomClass
 * objects.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace XLabGUI
{
    class PropertyGrid : System.Windows.Forms.PropertyGrid
    {
        public PropertyGrid() : base()
        {
            InitializeComponent();
            // Refreshing after each change makes the grid re-read property lists that depend on
            // values, such as the focal spot group.
            this.PropertyValueChanged += delegate(object sender, System.Windows.Forms.PropertyValueChangedEventArgs e) { this.Refresh(); };
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            //
            // PropertyGrid
            //
            this.Name = "PropertyGrid";

        }


        /// <summary>
        /// tabType is ignored, and each requested tab becomes a new XLabGUI.PropertyTab.
        /// </summary>
        protected override System.Windows.Forms.Design.PropertyTab CreatePropertyTab(Type tabType)
        {
            XLabGUI.PropertyTab temp = new XLabGUI.PropertyTab();
            return temp;
        }

        private void cf(object sender, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            this.Refresh();
            return;
        }
    }
}
