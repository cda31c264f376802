/*
 * Supplies the property grid's list of properties. Objects implementing ICustomClass get only the
 * properties named in PublicProperties, in that order, each keeping its category. All other
 * objects get the usual TypeDescriptor set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace XLabGUI
{
    public class PropertyTab : System.Windows.Forms.Design.PropertyTab
    {
        public PropertyTab()
            : base()
        {
        }

        public override PropertyDescriptorCollection GetProperties(
            object component, Attribute[] attributes)
        {
            PropertyDescriptorCollection originCollection;

            if (attributes != null)
            {
                originCollection = TypeDescriptor.GetProperties(component, attributes);
            }
            else
            {
                originCollection = TypeDescriptor.GetProperties(component);
            }

            if (component is ICustomClass)
            {
                ICustomClass temp = (ICustomClass)component;
                PropertyDescriptor[] props = new PropertyDescriptor[temp.PublicProperties.Count];

                for (int i = 0; i < temp.PublicProperties.Count; i++)
                {
                    // The lookup ignores case and searches the possibly filtered collection; a
                    // name with no match, or one removed by the attribute filter, leaves oldPd
                    // null, and the next line then throws NullReferenceException.
                    PropertyDescriptor oldPd = originCollection.Find(temp.PublicProperties[i].Name, true);
                    // The copy carries the original category as an explicit attribute, so the
                    // grouping in the grid is kept.
                    props[i] = TypeDescriptor.CreateProperty(oldPd.ComponentType, oldPd, new Attribute[] { new CategoryAttribute(oldPd.Category) });
                }

                PropertyDescriptorCollection originProps = new PropertyDescriptorCollection(props);
                return originProps;
            }

            return originCollection;
        }

        public override PropertyDescriptorCollection GetProperties(object component)
        {
            // Passing null attributes means no filtering.
            return this.GetProperties(component, null);
        }

        // Properties
        public override string TabName
        {
            get { return "Properties"; }
        }

        public override Bitmap Bitmap
        {
            // A new blank 16x16 bitmap is returned on each read.
            get { return new Bitmap(16, 16); }
        }
    }
}
