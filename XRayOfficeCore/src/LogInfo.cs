/*
 * Holds one log message with its severity and the local time it was created, and gives the logger
 * a matching 16 x 16 icon for it. The icons sit in one static dictionary keyed by name, which
 * LoadImages fills the first time any entry's LogImage is read. LogImage's switch then maps the
 * entry's LogType to one of those keys. The text can be replaced later from inside the assembly,
 * while the type and date stay as the constructor set them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using SystemIcons = de.Bravavex.MELTEFEN.Controls.Icons.SystemIcons;

namespace XRayOfficeCore
{
    /// <summary>
    /// Wird benutzt, um mit dem Logger zu kommunizieren
    /// </summary>
    public class LogInfo : ILogInfo
    {
        /// <summary>
        /// Shared across all entries and filled on first use; the first access is not guarded
        /// against threads.
        /// </summary>
        private static Dictionary<String, Bitmap> s_dictImages;

        private String _strLogText;
        private LogType _typ;
        private DateTime _dateLog;

        public LogInfo(string strLogText, LogType typ)
        {
            _strLogText = strLogText;
            _typ = typ;
            // Taken from DateTime.Now when the entry is built, so it is local time and not the
            // time the entry is written or shown.
            _dateLog = DateTime.Now;
        }

        public String LogText
        {
            get
            {
                return _strLogText;
            }
            // Only code in this assembly can change the text after creation.
            internal set
            {
                _strLogText = value;
            }
        }

        public System.Drawing.Bitmap LogImage
        {
            get
            {
                // LoadImages is an instance method but fills the static table, so the first entry
                // asked for an image loads the icons for all later entries.
                if (s_dictImages == null)
                    LoadImages();

                Bitmap image = null;
                // Gives null for any LogType without an icon in the table.
                switch (this.Typ)
                {
                    case LogType.Debug:
                        // Each key must match a key added in LoadImages exactly, or the dictionary
                        // indexer throws KeyNotFoundException.
                        image = s_dictImages["debug"];
                        break;
                    case LogType.Info:
                        image = s_dictImages["info"];
                        break;
                    case LogType.Warn:
                        image = s_dictImages["warning"];
                        break;
                    case LogType.Error:
                        image = s_dictImages["error"];
                        break;
                    case LogType.Fatal:
                        image = s_dictImages["fatal"];
                        break;
                    case LogType.System:
                        image = s_dictImages["system"];
                        break;
                }

                return image;
            }
        }

        public LogType Typ
        {
            get
            {
                return _typ;
            }
        }

        public DateTime LogDate
        {
            get
            {
                return _dateLog;
            }
        }

        /// <summary>
        /// Each system icon is scaled to 16 x 16 so every log row has the same image size.
        /// </summary>
        private void LoadImages()
        {
            // The dictionary is assigned before it is filled, so if creating an icon throws, later
            // reads find a non-null, partly filled table and LoadImages is not run again.
            s_dictImages = new Dictionary<String, Bitmap>();

            Bitmap icon = null;
            Size size = new Size(16, 16);

            // 'debug'
            icon = SystemIcons.bug.ToBitmap();
            // The Bitmap(Image, Size) constructor draws a scaled copy, and only that copy goes
            // into the table.
            icon = new Bitmap(icon, size);
            s_dictImages.Add("debug", icon);
            // 'info'
            icon = SystemIcons.info.ToBitmap();
            icon = new Bitmap(icon, size);
            s_dictImages.Add("info", icon);
            // 'warning'
            icon = SystemIcons.warning.ToBitmap();
            icon = new Bitmap(icon, size);
            s_dictImages.Add("warning", icon);
            // 'error'
            icon = SystemIcons.error.ToBitmap();
            icon = new Bitmap(icon, size);
            s_dictImages.Add("error", icon);
            // 'fatal'
            icon = SystemIcons.stop.ToBitmap();
            icon = new Bitmap(icon, size);
            s_dictImages.Add("fatal", icon);
            // 'system'
            icon = SystemIcons.globe.ToBitmap();
            icon = new Bitmap(icon, size);
            s_dictImages.Add("system", icon);
        }
    }
}
