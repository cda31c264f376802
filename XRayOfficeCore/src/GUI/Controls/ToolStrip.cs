/*
 * A tool strip that restores and saves its dock side and location, keyed by its GUID, through
 * SettingsManager. When RessourceManager raises XRayOfficeLoaded, the strip reads its saved values
 * and hooks the first Form above it. On Shown, it moves into the matching panel of an enclosing
 * ToolStripContainer, and the panel's strips are rejoined in start-location order. On FormClosing,
 * the current location and the panel's Dock are written back. Failures in each handler are logged,
 * not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using XRayOfficeCore.Configuration;

namespace XRayOfficeCore.GUI.Controls
{
    public class ToolStrip : de.Bravavex.MELTEFEN.Controls.ToolStrip 
    {
        /// <summary>
        /// An empty id stops the loaded handler, so GUID must be set before XRayOfficeLoaded is
        /// raised.
        /// </summary>
        System.Guid _uid = System.Guid.Empty;
        Point _startLocation = new Point();
        /// <summary>
        /// Top is also the fallback in the Shown switch for dock values other than Bottom, Right or
        /// Left.
        /// </summary>
        DockStyle _dock = DockStyle.Top;

        public ToolStrip()
        {
            RessourceManager.getInstance().XRayOfficeLoaded += new EventHandler(ToolStrip_XRayOfficeLoaded);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                RessourceManager.getInstance().XRayOfficeLoaded -= new EventHandler(ToolStrip_XRayOfficeLoaded);
            base.Dispose(disposing);
        }

        public Point StartLocation
        {
            get { return _startLocation; }
            // The setter is private, but ResortStrips can still change it on other strips of this
            // class, because private access is per type.
            private set { _startLocation = value; }
        }

        public string GUID
        {
            get { return _uid.ToString(); }
            // The Guid constructor throws on null or badly formatted strings.
            set { _uid = new System.Guid(value); }
        }

        private void ToolStrip_XRayOfficeLoaded(object sender, EventArgs e)
        {
            try
            {
                // This exception is caught and logged below; the strip keeps its defaults and no
                // form events are hooked.
                if (_uid == System.Guid.Empty)
                    throw new Exception("No guid was set for " + base.Name);
                Control parentCon = this;
                _dock = SettingsManager.getInstance().GetValue<DockStyle>(string.Format("GuiSettings/{0}/dock", GUID), DockStyle.Top);
                _startLocation = SettingsManager.getInstance().GetValue<Point>(string.Format("GuiSettings/{0}/location", GUID), new Point(0, 0));

                // The walk stops at the first Form ancestor; a strip with no Form above it at load
                // time never restores or saves its state.
                while (parentCon.Parent != null)
                {
                    parentCon = parentCon.Parent;
                    if (parentCon is Form)
                    {
                        Form f = parentCon as Form;
                        f.FormClosing += new FormClosingEventHandler(frmParent_FormClosing);
                        f.Shown += new EventHandler(frmParent_Shown);
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                Logger.getInstance().Write(err, LogType.Error);
            }
        }

        private void frmParent_Shown(object sender, EventArgs e)
        {
            try
            {
                ToolStripContainer tsc = null;
                // The strip is expected to sit in a panel inside a ToolStripContainer; a null
                // Parent throws here and is logged.
                if (this.Parent.Parent != null)
                {
                    tsc = this.Parent.Parent as ToolStripContainer;
                    if (tsc != null)
                    {
                        // The strip is removed first and then joined to the saved side. For
                        // example, Right joins RightToolStripPanel.
                        this.Parent.Controls.Remove(this);
                        switch (_dock)
                        {
                            case DockStyle.Bottom:
                                tsc.BottomToolStripPanel.Join(this);
                                break;
                            case DockStyle.Right:
                                tsc.RightToolStripPanel.Join(this);
                                break;
                            case DockStyle.Left:
                                tsc.LeftToolStripPanel.Join(this);
                                break;
                            case DockStyle.Top:
                            default:
                                tsc.TopToolStripPanel.Join(this);
                                break;
                        }
                    }
                }
                this.Location = _startLocation;
                // This call needs the parent to be a ToolStripPanel; otherwise panel is null and
                // the exception is logged.
                ResortStrips();
            }
            catch (Exception err)
            {
                Logger.getInstance().Write(err, LogType.Error);
            }
        }

        private void ResortStrips()
        {
            try
            {
                ToolStripPanel panel = this.Parent as ToolStripPanel;
                if (panel.Controls.Count > 1)
                {
                    List<ToolStrip> tsl = new List<ToolStrip>();
                    List<Point> unsortedPoints = new List<Point>();
                    ToolStrip ts;
                    foreach (Control con in panel.Controls)
                    {
                        ts = con as ToolStrip;
                        if (ts != null)
                        {
                            tsl.Add(ts);
                            // Each start location is made unique by shifting X one pixel at a
                            // time, so each point matches exactly one strip later. For example,
                            // two strips at (0,0) end up at (0,0) and (1,0).
                            while(unsortedPoints.Contains(ts.StartLocation))
                                ts.StartLocation = new Point(ts.StartLocation.X+1,  ts.StartLocation.Y);
                            unsortedPoints.Add(ts.StartLocation);
                        }
                    }

                    // All strips are removed first so that Join re-adds them in sorted order.
                    foreach (ToolStrip t in tsl)
                        panel.Controls.Remove(t);
                    if (panel.Orientation == Orientation.Horizontal)
                        unsortedPoints.Sort(new OrderHorizontal());
                    else
                        unsortedPoints.Sort(new OrderVertical());
                    // Each sorted point finds its strip through the now-unique StartLocation and
                    // is joined at that point.
                    foreach (Point p in unsortedPoints)
                    {
                        foreach(ToolStrip t in tsl)
                        {
                            if (p == t.StartLocation)
                            {
                                panel.Join(t, p);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Logger.getInstance().Write(err, LogType.Error);
            }

        }
        
        /// <summary>
        /// Only one coordinate is compared, so points equal on that axis compare as 0.
        /// </summary>
        class OrderHorizontal : IComparer<Point>
        {
            public int Compare(Point x, Point y)
            {
                if (x.X < y.X)
                    return -1;
                if (x.X > y.X)
                    return 1;
                else
                    return 0;
            }
        }

        class OrderVertical : IComparer<Point>
        {
            public int Compare(Point x, Point y)
            {
                if (x.Y  < y.Y)
                    return -1;
                if (x.Y > y.Y)
                    return 1;
                else
                    return 0;
            }
        }
        
        private void frmParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The exact type check skips subclasses of ToolStripPanel. The saved location and
                // dock become _startLocation and _dock on the next load.
                if (this.Parent != null && this.Parent.GetType().Equals(typeof(ToolStripPanel)))
                {
                    SettingsManager.getInstance().SetValue<Point>(string.Format("GuiSettings/{0}/location", GUID), Location);
                    SettingsManager.getInstance().SetValue<DockStyle>(string.Format("GuiSettings/{0}/dock", GUID), Parent.Dock);
                }
            }
            catch (Exception err)
            {
                Logger.getInstance().Write(err, LogType.Error);
            }            
        }
    }
}
