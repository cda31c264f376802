/*
 * Draws a custom button face entirely in OnPaint, with a gradient style when not selected and a
 * flat dark-blue-bordered style when selected. Callers set Selected and the text, and the new
 * state appears on the next repaint, since the setters do not invalidate the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace XLabGUI.SlidingTabControl
{
    /// <summary>
    /// Summary description for MELTEFENSlidingTabPanelButton.
    /// </summary>
    public class MELTEFENSlidingTabPanelButton : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private bool m_bSelected = false;
        private bool m_bActive = false;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// this.Name resolves to the hiding Name property below, so this line stores the class name
        /// in m_sName and not in Control.Name. It runs after the field initializers, so it replaces
        /// the empty string.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MELTEFENSlidingTabPanelButton";
            this.Size = new System.Drawing.Size(276, 26);
            this.ResumeLayout(false);
        }

        private string m_sName = "";

        public MELTEFENSlidingTabPanelButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Together these styles send all drawing through OnPaint, skip separate background
            // erasing and paint into an off-screen buffer, which keeps repaints from flickering.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        public bool Active
        {
            get { return m_bActive; }
            set { m_bActive = value; }
        }

        /// <summary>
        /// Chooses between the two paint branches, and setting it does not repaint.
        /// </summary>
        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }

        public new string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!m_bSelected)
            {
                // button is not selected, paint appropriately
                Rectangle rect = new Rectangle(0,0,this.Width,this.Height-1);
                System.Drawing.Pen oBorder = new Pen(Color.Gray,1);
                e.Graphics.DrawRectangle(oBorder,rect);

                rect = new Rectangle(0,0,this.Width,this.Height-8);
                System.Drawing.Pen oBorderTop = new Pen(Color.Gainsboro,1);
                e.Graphics.DrawRectangle(oBorderTop,rect);
                
                // The fill starts at row 1 and is Height-2 tall, so of the two outlines only row 0
                // (Gainsboro, drawn last) and the gray bottom row at Height-1 stay visible.
                rect = new Rectangle(0,1,this.Width,this.Height-2);

                System.Drawing.Drawing2D.LinearGradientBrush gradBrush
                    = new System.Drawing.Drawing2D.LinearGradientBrush(rect,Color.DimGray,Color.Gainsboro,90f);

                float[] fa = {0f,.2f,1f};
                float[] fa1 = {0f,.32f,1f};

                // The colour stays close to DimGray for the top third: at 32% of the height, about
                // 8 px down on a 26 px button, it is only 20% of the way to Gainsboro.
                System.Drawing.Drawing2D.Blend gradBlend = new System.Drawing.Drawing2D.Blend();

                gradBlend.Factors = fa;
                gradBlend.Positions = fa1;

                gradBrush.Blend = gradBlend;

                rect = new Rectangle(0,1,this.Width,this.Height-2);
                e.Graphics.FillRectangle(gradBrush,rect);
            }

            else
            {
                // the button is selected paint appropriately

                Rectangle rect = new Rectangle(0,1,this.Width-1,this.Height-2);
                System.Drawing.Pen oBorder = new Pen(Color.DarkBlue,1);
                e.Graphics.DrawRectangle(oBorder,rect);
                rect = new Rectangle(1,2,this.Width-2,this.Height-3);
                System.Drawing.Brush oBrush = new SolidBrush(Color.LightGray);
                e.Graphics.FillRectangle(oBrush,rect);
            }

            SizeF textSize = e.Graphics.MeasureString(Name, this.Font);

            int textX = 12;  //left align and give a little padding on the left
                
            // At the default 26 px height with a measured line height of 13, this gives 13 - 6 =
            // 7.
            int textY = this.Height / 2 - (int)(textSize.Height / 2);  //center the text vertically

            Font myFont = new Font("Microsoft Sans Serif", 7.87F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            e.Graphics.DrawString(Text, myFont, new SolidBrush(this.ForeColor), textX, textY);
            
        }
    }
}
