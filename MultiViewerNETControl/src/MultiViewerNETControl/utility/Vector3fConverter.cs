/*
 * Defines a three-component float vector that reports each real change of X, Y or Z through
 * VectorChanged. A type converter lets a PropertyGrid show it as an expandable node with an "X ; Y
 * ; Z" text summary. The TypeConverter attribute links the two, so the designer asks
 * Vector3fConverter for sub-properties and for text in both directions. Editing the text builds a
 * new Vector3f from three semicolon-separated numbers. Editing a sub-property goes through the
 * setters, which raise VectorChanged on the existing instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;

namespace MultiViewerNETControl.utility
{
    public delegate void VectorChangedHandler(Vector3f vector);

    [TypeConverter(typeof(Vector3fConverter))]
    public class Vector3f
    {
        #region Events

        /// <summary>
        /// Backing delegate for the event; each setter invokes it directly after storing the new
        /// value.
        /// </summary>
        private VectorChangedHandler vecChanged;
        public event VectorChangedHandler VectorChanged
        {
            add { vecChanged = (VectorChangedHandler)System.Delegate.Combine(vecChanged, value); }
            remove { vecChanged = (VectorChangedHandler)System.Delegate.Remove(vecChanged, value); }
        }
        #endregion
        private float x;

        /// <summary>
        /// NotifyParentProperty makes the grid refresh the parent's text summary when this
        /// component changes.
        /// </summary>
        [NotifyParentProperty(true)]
        [Description("x value of the vector")]
        [Category("Mixed")]
        public float X
        {
            get { return x; }
            set
            {
                // Assigning the current value raises nothing. NaN never equals itself, so
                // assigning NaN raises the event every time.
                if (x != value)
                {
                    x = value;

                    if (vecChanged != null)
                        vecChanged(this);
                }
            }
        }
        private float y;

        [NotifyParentProperty(true)]
        [Category("Mixed")]
        [Description("y value of the vector")]
        public float Y
        {
            get { return y; }
            set
            {
                if (y != value)
                {
                    y = value;

                    if (vecChanged != null)
                        vecChanged(this);
                }
            }
        }
        private float z;

        [Description("z value of the vector")]
        [NotifyParentProperty(true)]
        [Category("Mixed")]
        public float Z
        {
            get { return z; }
            set
            {
                if (z != value)
                {
                    z = value;

                    if (vecChanged != null)
                        vecChanged(this);
                }
            }
        }
    }

    public class Vector3fConverter : ExpandableObjectConverter
    {
        public Vector3fConverter()
        { }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Ignores the instance and the attribute filter and returns X, Y and Z from the type
        /// itself.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(typeof(Vector3f));
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Vector3f))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Convert.ToString uses the current culture, so (1, 2.5, 0) becomes "1 ; 2.5 ; 0" or "1 ;
        /// 2,5 ; 0" depending on the decimal separator.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && (value.GetType() == typeof(Vector3f)))
            {
                Vector3f vec = (Vector3f)value;
                return Convert.ToString(vec.X) + " ; " + Convert.ToString(vec.Y) + " ; " + Convert.ToString(vec.Z);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Conversion from string or decimal is announced here; ConvertFrom reads the
            // "X ; Y ; Z" text form and leaves any other value to the base class.
            if (sourceType == typeof(string) || (sourceType == typeof(decimal)))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Parsing uses Convert.ToSingle with the current culture, not the culture argument. " 1 ;
        /// 2.5 ;0 " gives (1, 2.5, 0). A part that is not a number throws FormatException. Text
        /// without exactly two semicolons falls through to the base class, which throws
        /// NotSupportedException for a string.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                string[] parts = text.Split(';');
                if (parts.Length == 3)
                {
                    // A brand-new vector has no subscribers, so these setters raise no
                    // VectorChanged.
                    Vector3f vec = new Vector3f();
                    vec.X = Convert.ToSingle(parts[0].Trim());
                    vec.Y = Convert.ToSingle(parts[1].Trim());
                    vec.Z = Convert.ToSingle(parts[2].Trim());
                    return vec;
                }
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
