using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Linie
{
    /// <summary>
    /// Stellt eine Linie dar.
    /// </summary>
    [DefaultProperty("KeineAhnung")]
    public partial class Linie : UserControl
    {

        #region Private Felder

        private int m_iLineWidth = 1;
        /// <summary>
        /// Zero-initialised to horizontal, matching the DefaultValue attribute on
        /// LinienAusrichtung.
        /// </summary>
        private Ausrichtung m_Ausrichtung;
        /// <summary>
        /// Zero-initialised to Solid, matching the DefaultValue attribute on LinienStiel.
        /// </summary>
        private LineStyle m_LinienStyle;

        private bool m_bSchatten = false;
        private Color m_ShadowColor = Color.DarkGray;
        #endregion

        /// <summary>
        /// Initialisiert eine neue Instanz der Linie-Komponente.
        /// </summary>
        public Linie()
            : base() {
            InitializeComponent();
            // A resize repaints the whole client area, so the line is redrawn at its new length.
            this.ResizeRedraw = true;
            this.BringToFront();
        }

        /// <summary>
        /// Reagiert wenn am Control von außen eine Größenänderung vorgenommen wird
        /// </summary>
        /// <param name="e">Die entsprechenden Parameter zum Event</param>
        protected override void OnResize(EventArgs e) {
            base.OnResize( e );
            this.Invalidate();
        }

        /// <summary>
        /// Alle beteiligten Kontrols werden transparent
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                // Sets WS_EX_TRANSPARENT so that sibling windows underneath are painted first and
                // show through the transparent background.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// Kontrol für Linie neu zeichnen
        /// </summary>
        /// <param name="e">Event-Parameter</param>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint( e );
            Pen myPen = new Pen( ForeColor, (float)LineWidth );
            // Created even without a shadow, because both pens are disposed together at the end of
            // each orientation branch.
            Pen myPen2 = new Pen( this.ShadowColor, 1F );
            // A value not listed here keeps the pen's default, which is solid.
            switch( m_LinienStyle ) {
                //Typ: Solid
                case LineStyle.Solid:
                    myPen.DashStyle = DashStyle.Solid;
                    myPen2.DashStyle = DashStyle.Solid;
                    break;
                //Typ: Dot
                case LineStyle.Dot:
                    myPen.DashStyle = DashStyle.Dot;
                    myPen2.DashStyle = DashStyle.Dot;
                    break;
                //Typ: DashDotDot
                case LineStyle.DashDotDot:
                    myPen.DashStyle = DashStyle.DashDotDot;
                    myPen2.DashStyle = DashStyle.DashDotDot;
                    break;
                //Typ: DashDot
                case LineStyle.DashDot:
                    myPen.DashStyle = DashStyle.DashDot;
                    myPen2.DashStyle = DashStyle.DashDot;
                    break;
                //Typ: Dash
                case LineStyle.Dash:
                    myPen.DashStyle = DashStyle.Dash;
                    myPen2.DashStyle = DashStyle.Dash;
                    break;
            }
            switch( LinienAusrichtung ) {
                //Ausrichtung: Horizontal
                case Ausrichtung.horizontal: {
                        int width; //Breite des Hauptstriches
                        // Schattenzeichnen
                        if( m_bSchatten == true ) {
                            //Breite des Kontrols verkleinern da rechts Schatten gezeichnet werden soll
                            width = this.Width - 1;
                            //Breite des Schattens an die Linienstärke anpassen
                            if( m_iLineWidth <= 3 ) {
                                myPen2.Width = 1F;
                            } else {
                                // Integer division happens before the float cast, so odd widths
                                // round down. For example, LineWidth 5 gives 2F and a control
                                // height of 5 + 2 + 2 = 9.
                                myPen2.Width = (float)( m_iLineWidth / 2 );
                            }
                            //Höhe des Kontroll passt sich an die Länge des Schattens und der Linie an
                            this.Height = LineWidth + 2 + (int)myPen2.Width;
                        } else {
                            width = this.Width;
                            this.Height = LineWidth + 2;
                        }
                        // GDI+ pens are centred on the line, so half the thickness plus one pixel
                        // keeps the line inside the control. For example, LineWidth 4 puts the
                        // line at y = 3.
                        int low = m_iLineWidth / 2 + 1; // Y-Wert der Linien
                        if( m_bSchatten == true ) {
                            //Breite des Schattens passt sich der Linie an
                            myPen2.Width = m_iLineWidth;
                            // The shadow is offset by one line thickness and starts at x = 1. It
                            // runs to the full width, so it reaches one pixel past the end of the
                            // main line.
                            e.Graphics.DrawLine( myPen2, new Point( 1, low + m_iLineWidth ), new Point( Width, low + m_iLineWidth ) );
                        }
                        e.Graphics.DrawLine( myPen, new Point( 0, low ), new Point( width, low ) );
                        myPen.Dispose();
                        myPen2.Dispose();
                        break;
                    }
                case Ausrichtung.vertical: {
                        //Höhe muss mindestens der Breite entsprechen
                        if( Width > Height ) {
                            // This runs before Width is shrunk to the line thickness. A control at
                            // the designer's 164x14 that is switched to vertical therefore becomes
                            // 164 high and keeps its length.
                            Height = Width;
                        }
                        //Höhe des Hauptstriches
                        int height;
                        // Schattenbereich wird eingezeichnet
                        if( m_bSchatten == true ) {
                            //Höhe je nach Schattebreite des Kontroll verkleinern da unter dem Kontrol Schatten gezeichnet werden soll
                            height = this.Width - 1;
                            //Breite des Schattens an die Linienstärke anpassen
                            if( m_iLineWidth <= 3 ) {
                                myPen2.Width = 1F;
                            } else {
                                myPen2.Width = (float)( m_iLineWidth / 2 );
                            }
                            //Breite des Kontroll passt sich an die Länge des Schattens und der Linie an
                            this.Width = LineWidth + 2 + (int)myPen2.Width;
                            // The main line ends one pixel above the bottom, so the shadow drawn
                            // to the full height shows underneath it.
                            height = this.Height - 1;
                        } else {
                            height = this.Height;
                            this.Width = LineWidth + 2;
                        }
                        int low = m_iLineWidth / 2 + 1; // X-Wert der Linien
                        if( m_bSchatten == true ) {
                            //Breite des Schattens passt sich der Linie an
                            myPen2.Width = m_iLineWidth;
                            // The shadow is shifted right by one line thickness and starts one
                            // pixel lower than the main line.
                            e.Graphics.DrawLine( myPen2, new Point( m_iLineWidth + low, 1 ), new Point( m_iLineWidth + low, this.Height ) );
                        }
                        e.Graphics.DrawLine( myPen, new Point( low, 0 ), new Point( low, height ) );
                        myPen.Dispose();
                        myPen2.Dispose();
                        break;
                    }
            }
        }

        #region Eigenschaften
        /// <summary>
        /// Ruft die Stärke der Linie ab oder legt diese fest.
        /// </summary>
        [Category( "Einstellung" )]
        [EditorBrowsableAttribute()]
        [Description( "Angabe der Linienstärke" )]
        [DefaultValue( 1 )]
        public int LineWidth {
            get {
                return m_iLineWidth;
            }
            set {
                m_iLineWidth = value;
                // The control's size catches up with a new thickness only at the next paint,
                // because OnPaint recalculates it.
                this.Invalidate();
            }
        }
        /// <summary>
        /// Ruft die Ausrichtung der Linie ab oder legt diese fest.
        /// </summary>
        [Description( "Ausrichtung der Linie" )]
        [Category( "Einstellung" )]
        [DefaultValue( Ausrichtung.horizontal )]
        public Ausrichtung LinienAusrichtung {
            get {
                return m_Ausrichtung;
            }
            set {
                m_Ausrichtung = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Ruft den Typen der Linie ab oder legt diesen fest.
        /// </summary>
        [Category( "Einstellung" )]
        [Description( "Typ der Linie" )]
        [DefaultValue( LineStyle.Solid )]
        public LineStyle LinienStiel {
            get {
                return m_LinienStyle;
            }
            set {
                m_LinienStyle = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Ruft ab oder legt fest ob die Linie Schattiert wird
        /// </summary>
        [Description( "Linienschatten" )]
        [Category( "Einstellung" )]
        [DefaultValue( false )]
        public bool Schatten {
            get {
                return m_bSchatten;
            }
            set {
                m_bSchatten = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Ruft die Farbe des Schattens ab oder legt diese fest
        /// </summary>
        [Category( "Einstellung" )]
        [Description( "Schattenfarbe" )]
        [DefaultValue( "DarkGray" )]
        public Color ShadowColor {
            get {
                return m_ShadowColor;
            }
            set {
                m_ShadowColor = value;
                this.Invalidate();
            }
        }
        #endregion
    }

    #region Aufzählungen

    /// <summary>
    /// Stellt die Ausrichtung der Linie dar.
    /// </summary>
    public enum Ausrichtung {
        /// <summary>
        /// Ausrichtung der Linie
        /// </summary>
        horizontal = 0,
        /// <summary>
        /// Ausrichtung der Linie
        /// </summary>
        vertical = 1
    }
    /// <summary>
    /// Stellt die typen der Vorlage dar
    /// </summary>
    public enum LineStyle {
        /// <summary>
        /// Typ der Vorlage
        /// </summary>
        Solid = 0,
        /// <summary>
        /// Typ der Vorlage
        /// </summary>
        Dash = 1,
        /// <summary>
        /// Typ der Vorlage
        /// </summary>
        Dot = 2,
        /// <summary>
        /// Typ der Vorlage
        /// </summary>
        DashDot = 3,
        /// <summary>
        /// Typ der Vorlage
        /// </summary>
        DashDotDot = 4,
    }

    #endregion
}
