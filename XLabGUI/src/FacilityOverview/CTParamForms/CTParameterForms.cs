using System;
using System.Threading;
using System.Windows.Forms;
using XLabGUI;
using XRayOffice.Messaging;

namespace XLabDriver
{
    /// <summary>
    /// Base of the CT parameter forms that CTSlidingForm hosts: a property grid on one part of the
    /// project model (source, detector, trajectory). It shows the part again when a project is
    /// loaded or the objects' values change; an edit marks the project changed and lets the other
    /// panels follow.
    /// </summary>
    public abstract class ModelPropertyForm : Form
    {
        protected System.Windows.Forms.PropertyGrid m_PropertyGrid;

        protected ModelPropertyForm(string strTitle)
        {
            m_PropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            m_PropertyGrid.Dock = DockStyle.Fill;
            m_PropertyGrid.Name = "m_PropertyGrid";
            m_PropertyGrid.ToolbarVisible = false;
            m_PropertyGrid.HelpVisible = false;
            m_PropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(m_PropertyGrid_PropertyValueChanged);
            this.ClientSize = new System.Drawing.Size(320, 220);
            this.Controls.Add(m_PropertyGrid);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Text = strTitle;
            this.ResumeLayout(false);

            RefreshModel(null, null);
            Messenger.getInstance().Register(this, new MessageAbo(RefreshModel), "XLab_ProjectLoaded");
            Messenger.getInstance().Register(this, new MessageAbo(RefreshModel), "OBJECT_CTRL_VALUES_CHANGED");
            Messenger.getInstance().Register(this, new MessageAbo(RefreshModel), "TRAJECTORY_CHANGED");
        }

        /// <summary>
        /// The part of the model that the form shows.
        /// </summary>
        protected abstract object Model { get; }

        public object SelectedObject
        {
            get { return m_PropertyGrid.SelectedObject; }
        }

        protected void RefreshModel(object sender, object args)
        {
            if (this.IsDisposed || sender == this)
                return;
            if (this.InvokeRequired)
            {
                this.Invoke((ThreadStart)delegate() { RefreshModel(sender, args); });
                return;
            }
            m_PropertyGrid.SelectedObject = Model;
        }

        private void m_PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            XLabXmlIOController.GetInstance().SetProjectChanged(true);
            Messenger.getInstance().SendMessage(this, "OBJECT_CTRL_VALUES_CHANGED", null);
            Messenger.getInstance().SendMessage(this, "REFRESH_PROPERTYGRID", null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Messenger.getInstance().Unregister(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The X-ray source of the project.
    /// </summary>
    public class XRayForm : ModelPropertyForm
    {
        public XRayForm() : base("X-ray source") { this.Name = "XRayForm"; }

        protected override object Model
        {
            get { return Source.GetInstance(); }
        }
    }

    /// <summary>
    /// The detector of the project.
    /// </summary>
    public class DetectorForm : ModelPropertyForm
    {
        public DetectorForm() : base("Detector") { this.Name = "DetectorForm"; }

        protected override object Model
        {
            get { return DetectorClass.GetInstance(); }
        }
    }

    /// <summary>
    /// The CT parameters: the trajectory of the project.
    /// </summary>
    public class Parameters : ModelPropertyForm
    {
        public Parameters() : base("Parameters") { this.Name = "Parameters"; }

        protected override object Model
        {
            get { return TrajectoryClass.GetInstance(); }
        }
    }

    /// <summary>
    /// The progress of the measurement: the projection being made out of all.
    /// </summary>
    public class MeasurementForm : Form
    {
        private ProgressBar m_progressBar;
        private Label m_lblProgress;

        public MeasurementForm()
        {
            m_progressBar = new ProgressBar();
            m_lblProgress = new Label();
            this.SuspendLayout();
            m_lblProgress.Dock = DockStyle.Top;
            m_lblProgress.Name = "m_lblProgress";
            m_lblProgress.Text = "No projection made yet.";
            m_progressBar.Dock = DockStyle.Top;
            m_progressBar.Name = "m_progressBar";
            this.ClientSize = new System.Drawing.Size(320, 50);
            this.Controls.Add(m_progressBar);
            this.Controls.Add(m_lblProgress);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MeasurementForm";
            this.ShowInTaskbar = false;
            this.Text = "Measurement";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows projection iCurrent of iEnd; a current value past the end is shown as the end.
        /// Without a total (iEnd 0, as a message that is no "act/from" gives) nothing changes.
        /// </summary>
        public void SetProgress(int iCurrent, int iEnd)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((ThreadStart)delegate() { SetProgress(iCurrent, iEnd); });
                return;
            }
            if (iEnd <= 0)
                return;
            iCurrent = Math.Min(iEnd, Math.Max(0, iCurrent));
            m_progressBar.Maximum = iEnd;
            m_progressBar.Value = iCurrent;
            m_lblProgress.Text = "Projection " + iCurrent + " of " + iEnd;
        }
    }
}
