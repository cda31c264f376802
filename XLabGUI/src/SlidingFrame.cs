namespace XLabGUI
{
/// <summary>
/// Pop-up form that grows from its current size to EndSize in steps, and shrinks to 1x1 before
/// closing. s_iCounter counts ShowDialog calls and is set back to 0 on any close or dispose, not
/// decremented.
/// </summary>
public class SlidingFrame : System.Windows.Forms.Form
	{
	/// <summary>	The s counter	</summary> 
	public static int s_iCounter = 0;
	/// <summary>	The direction	</summary> 
	protected eDirection m_eDirection;
	/// <summary>	The horizontal direction	</summary> 
	protected eDirection m_eHorizontalDir;
	/// <summary>	The vertical direction	</summary> 
	protected eDirection m_eVerticalDir;
	/// <summary>	The steps	</summary> 
	protected double m_dSteps;
	/// <summary>	The timestep	</summary> 
	protected long m_lTimestep;
	/// <summary>	The minimum size	</summary> 
	protected System.Drawing.Size m_objMinimumSize;
	/// <summary>	The maximum size	</summary> 
	protected System.Drawing.Size m_objMaximumSize;
	/// <summary>	The offset	</summary> 
	protected System.Drawing.Size m_Offset;
	/// <summary>	The location y coordinate	</summary> 
	protected int m_iLocationY;
	/// <summary>	The location x coordinate	</summary> 
	protected int m_iLocationX;
	/// <summary>	true if expanded	</summary> 
	protected bool m_bIsExpanded;
	/// <summary>	The object owner	</summary> 
	protected System.Windows.Forms.Control m_objOwner;
	/// <summary>	The components	</summary> 
	private System.ComponentModel.IContainer components = null;
	/// <summary>	The object timer	</summary> 
	private System.Windows.Forms.Timer m_objTimer;

	/// <summary>	Constructor </summary> 
	public SlidingFrame(System.Windows.Forms.Control objOwner)
        {
	    // The designer setup runs before InitValue, so the sizes and steps set there are the
	    // starting values.
	    InitializeComponent();
	    m_objOwner = objOwner;
	    InitValue();
	}

	/// <summary>	Initializes the value. </summary> 
	protected void InitValue()
        {
	    m_eVerticalDir   = eDirection.BOTTOM;
	    m_eHorizontalDir = eDirection.RIGHT;
	    m_lTimestep         = 1;
	    // With the default EndSize of 531x212, 20 steps give a step of 27 by 11 pixels.
	    m_dSteps            = 20;
	    m_Offset.Width      = 0;
	    m_Offset.Height     = 0;
	    m_bIsExpanded       = false;
	    // -99 places the frame against its owner until a location is given.
	    m_iLocationX        = -99;
	    m_iLocationY        = -99;
	    // Expansion runs until the form reaches this size, which EndSize can replace before
	    // ShowDialog.
	    m_objMaximumSize.Width  = 531;
	    m_objMaximumSize.Height = 212;
	    // The shrink stops at 1x1 rather than 0x0.
	    m_objMinimumSize.Width  = 1;
	    m_objMinimumSize.Height = 1;
	}
	/// <summary>	Shows the dialog described by owner </summary> 
	public void ShowDialog(System.Windows.Forms.Form owner)
        {
	    // Counted before the dialog is shown. ShowDialog only returns once the form closes.
	    s_iCounter++;
	    // Location and step size are set before the grow thread starts, so its first step already
	    // uses them.
	    SetLocation();
	    CalculateOffset();
	    // base.ShowDialog blocks this thread until the form closes, so the grow starts from the
	    // Shown event, on the UI thread: a form must not be sized from a worker thread (Mono's
	    // WinForms hangs). The boxed true selects the grow branch in StartMove.
	    this.Shown += new System.EventHandler(this.SlidingFrame_Shown);
	    base.ShowDialog(owner);
        }
	/// <summary>	Grows the frame once it is shown. </summary> 
	private void SlidingFrame_Shown(object sender, System.EventArgs e)
        {
	    this.Shown -= new System.EventHandler(this.SlidingFrame_Shown);
	    this.StartMove(true);
	}
	/// <summary>	Calculate offset. </summary> 
	private void CalculateOffset()
        {
	    // Rounded to the nearest pixel, for example 531 / 20 = 26.55, plus 0.5 gives 27.05, which
	    // truncates to 27. Steps is a double, so the division is not integer division.
	    m_Offset.Width = (int)(m_objMaximumSize.Width / this.Steps + 0.5);
	    m_Offset.Height = (int)(m_objMaximumSize.Height / this.Steps + 0.5);
	}

	/// <summary>	Sets the location. </summary> 
	private void SetLocation()
        {
            int nX, nY;

            // A value of -99 in either field places the frame against the owner. Otherwise both
            // stored coordinates are used as they are.
            if ((m_iLocationY != -99) && (m_iLocationX != -99))
            {
                nX = m_iLocationX;
                nY = m_iLocationY;
            }
            else
            {
                System.Drawing.Point objPoint = new System.Drawing.Point(0, 0);

                nX = m_objOwner.Location.X;
                nY = m_objOwner.Location.Y;

                // The owner's top left corner on the screen.
                objPoint = m_objOwner.PointToScreen(objPoint);

                nX = objPoint.X;
                nY = objPoint.Y;

                if (m_eHorizontalDir == eDirection.LEFT)
                {
                    // For LEFT the frame starts at the owner's right edge. For BOTTOM it starts
                    // below the owner.
                    nX += m_objOwner.Width;
                }

                if (m_eVerticalDir == eDirection.BOTTOM)
                {
                    nY += m_objOwner.Height;
                }
            }
            this.Location = new System.Drawing.Point(nX, nY);
        }
	/// <summary>	Closes the slider. </summary> 
	public void CloseSlider()
        {
	    // The shrink runs on the calling thread, so it finishes before Close is called.
	    this.StartMove(false);
	    s_iCounter = 0;
	    Close();
	}

	/// <summary>	Gets or sets the direction. </summary> 
	///
	/// <value>	The direction. </value> 
	public eDirection Direction
	{
	    get { return m_eDirection; }
	    set { m_eDirection = value; }
	}

	public eDirection MultiDirection1
	{
	    get { return m_eHorizontalDir; }
	    set { m_eHorizontalDir = value; }
	}

	public eDirection MultiDirection2
	{
	    get { return m_eVerticalDir; }
	    set { m_eVerticalDir = value; }
	}
	/// <summary>	Gets or sets the steps. </summary> 
	///
	/// <value>	The steps. </value> 
	public double Steps
	{
	    get { return m_dSteps; }
	    set { m_dSteps = value; }
	}
	/// <summary>	Gets or sets the timestep. </summary> 
	///
	/// <value>	The timestep. </value> 
	public long Timestep
	{
	    get { return m_lTimestep; }
	    set { m_lTimestep = value; }
	}
	/// <summary>	Gets or sets the size of the end. </summary> 
	///
	/// <value>	The size of the end. </value> 
	public System.Drawing.Size EndSize
	{
	    get { return m_objMaximumSize; }
	    set { m_objMaximumSize = value; }
	}
	/// <summary>	Starts a move. </summary> 
	public void StartMove(object oExpand)
        {
            // The argument must be a boxed bool. Any other type throws on this cast.
            bool bExpand = (bool) oExpand;

            System.Drawing.Size sizeLast;

            if (!bExpand)
            {
                // Each pass moves width and height separately, and each is clamped so it never
                // passes the minimum.
                sizeLast = this.Size;
                while (this.Width > m_objMinimumSize.Width || this.Height > m_objMinimumSize.Height)
                {
                    if (this.Width > m_objMinimumSize.Width)
                    {
                        if (Width - m_Offset.Width < m_objMinimumSize.Width)
                        {
                            this.Size = new System.Drawing.Size(m_objMinimumSize.Width, Size.Height);
                        }
                        else
                        {
                            this.Size = new System.Drawing.Size(Size.Width - m_Offset.Width, Size.Height);
                        }
                    }
                    if (Height > m_objMinimumSize.Height)
                    {
                        if (Height - m_Offset.Height < m_objMinimumSize.Height)
                        {
                            this.Size = new System.Drawing.Size(Size.Width, m_objMinimumSize.Height);
                        }
                        else
                        {
                            this.Size = new System.Drawing.Size(Size.Width, Size.Height - m_Offset.Height);
                        }
                    }
                    // If a pass leaves the size unchanged, the loop ends here. This happens with a
                    // step of 0 or when the form refuses the new size, and it stops the loop from
                    // spinning forever.
                    if (this.Size == sizeLast)
                    {
                        return;
                    }
                    sizeLast = this.Size;
                    // Timestep is in milliseconds. The pause between steps sets the animation
                    // speed.
                    System.Threading.Thread.Sleep((int)this.Timestep);
                    Invalidate();
                    Update();
                }
                return;
            }

            // This mirrors the shrink loop, clamping each side at EndSize.
            sizeLast = this.Size;
            while (this.Width < m_objMaximumSize.Width || this.Height < m_objMaximumSize.Height)
            {
                if (Width < m_objMaximumSize.Width)
                {
                    if (Width + m_Offset.Width > m_objMaximumSize.Width)
                    {
                        this.Size = new System.Drawing.Size(m_objMaximumSize.Width, Size.Height);
                    }
                    else
                    {
                        this.Size = new System.Drawing.Size(Size.Width + m_Offset.Width, Size.Height);
                    }
                }
                if (Height < m_objMaximumSize.Height)
                {
                    if (Height + m_Offset.Height > m_objMaximumSize.Height)
                    {
                        this.Size = new System.Drawing.Size(Size.Width, m_objMaximumSize.Height);
                    }
                    else
                    {
                        this.Size = new System.Drawing.Size(Size.Width, Size.Height + m_Offset.Height);
                    }
                }
                // Same stop as in the shrink loop when a pass makes no progress.
                if (this.Size == sizeLast)
                {
                    return;
                }
                sizeLast = this.Size;
                System.Threading.Thread.Sleep((int)this.Timestep);
                Invalidate();
                Update();
            }
            return;
        }

        /// <summary>	Form closed slider frame. </summary>
        private void SlidingFrame_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Any close resets the counter to 0, however many frames were counted as open.
            s_iCounter = 0;
        }
        /// <summary>	Clean up any resources being used. </summary> 
	///
	/// <param name="disposing">	If true, release both managed and unmanaged resources; 
	/// 							false 	to only release unmanaged resources when called 
	/// 							from the runtime finalizer. </param> 
	protected override void Dispose( bool disposing )
        {
	    if( disposing && (components != null) )
            {
		components.Dispose();
	    }
	    base.Dispose( disposing );
	    // Disposal also resets the counter, after the base disposal has run.
	    s_iCounter = 0;
	}

	#region Vom Windows Form-Designer generierter Code
	/// <summary>	Initializes the component. </summary> 
	private void InitializeComponent()
        {
	    this.components          = new System.ComponentModel.Container();
	    this.m_objTimer          = new System.Windows.Forms.Timer(this.components);
	    this.SuspendLayout();
	    //
	    // SlidingFrame
	    //
	    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	    this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
	    this.ClientSize          = new System.Drawing.Size(0, 0);
	    this.ControlBox          = false;
	    this.DoubleBuffered      = true;
	    this.FormBorderStyle     = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
	    this.Name                = "SlidingFrame";
            this.ShowInTaskbar       = false;
	    this.SizeGripStyle       = System.Windows.Forms.SizeGripStyle.Hide;
	    this.StartPosition       = System.Windows.Forms.FormStartPosition.Manual;
	    this.TopMost             = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SlidingFrame_FormClosed);
	    this.ResumeLayout(false);
	}
	#endregion
}
}
