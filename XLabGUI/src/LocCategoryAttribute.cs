/*
 * Tags properties with a category named by the given key, passed unchanged to CategoryAttribute.
 */
using System;
using System.ComponentModel;


namespace XLabGUI
{
    [AttributeUsage(AttributeTargets.Property)]
    internal class LocCategoryAttribute : CategoryAttribute
    {
        public LocCategoryAttribute(string strCatKey)
            : base(strCatKey)
        {

        }

    }
}
