/*
 * Wraps a PropTestClass so a WinForms property grid can show and edit it, with every property
 * tagged by an access uid and localisation keys. Each scalar property reads and writes straight
 * through to the instance handed to the constructor, so nothing is copied or buffered. The Child
 * property builds a Wr_PropTestClassChild on first read and caches it. That child wraps the
 * wrapper's own field-created PropTestClass, not the constructor's instance.
 */
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using System.ComponentModel;
using System.Windows.Forms;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters;

namespace XRayOfficeCore.AccessManagement
{
    /// <summary>
    /// The description key is the display-name key with "_d" appended, and every member below
    /// follows the same pattern with its own uid.
    /// </summary>
    [AccessUidAttribute("a1e69dac-9f7a-47f5-8754-1f70442796ea")]
	[LocDescriptionAttribute("a1e69dac-9f7a-47f5-8754-1f70442796ea_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
	[LocDisplayName("a1e69dac-9f7a-47f5-8754-1f70442796ea", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
    [TypeConverter(typeof(SimpleExpand))]
    public class Wr_PropTestClass
    {
        /// <summary>
        /// Set only by the constructor; the four scalar properties dereference it on every get and
        /// set, so edits land on the caller's object.
        /// </summary>
        private PropTestClass proptestclassWrap;
        private Wr_PropTestClassChild _child = null;
        /// <summary>
        /// A fresh PropTestClass is created for each wrapper, and only the Child property uses it.
        /// </summary>
        PropTestClass pp = new PropTestClass();

        /// <summary>
        /// The reference is stored without a null check, so a null argument surfaces as a
        /// NullReferenceException on the first scalar property access.
        /// </summary>
        public Wr_PropTestClass(PropTestClass obj)
        {
            proptestclassWrap = obj;
        }

        /// <summary>
        /// Browsable(true) with ReadOnly(true) lets a property grid show the value without editing
        /// it, while code can still call the setter.
        /// </summary>
        [AccessUidAttribute("2539e34e-181d-4a26-8b5e-201abc3eebf5")]
        [LocCategory("MainGroup", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDescriptionAttribute("2539e34e-181d-4a26-8b5e-201abc3eebf5_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDisplayName("2539e34e-181d-4a26-8b5e-201abc3eebf5", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [System.ComponentModel.Browsable(true)]
        [ReadOnly(true)]
        public double Einkommen
        {
            get { return proptestclassWrap.Einkommen; }
            set { proptestclassWrap.Einkommen = (double)value; }
        }

        /// <summary>
        /// Browsable(false) hides Alter from a property grid, but it still forwards reads and
        /// writes like the others.
        /// </summary>
        [AccessUidAttribute("deced906-4ca4-4c31-bb9f-5a355739cdff")]
        [LocCategory("MainGroup", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDescriptionAttribute("deced906-4ca4-4c31-bb9f-5a355739cdff_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDisplayName("deced906-4ca4-4c31-bb9f-5a355739cdff", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [System.ComponentModel.Browsable(false)]
        [ReadOnly(false)]
        public int Alter
        {
            get { return proptestclassWrap.Alter; }
            set { proptestclassWrap.Alter = (int)value; }
        }

        /// <summary>
        /// Visible and editable in the grid; the setter forwards whatever string it receives, null
        /// included.
        /// </summary>
        [AccessUidAttribute("dea2344d-a05a-4865-941b-809218775d76")]
        [LocCategory("MainGroup", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDescriptionAttribute("dea2344d-a05a-4865-941b-809218775d76_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDisplayName("dea2344d-a05a-4865-941b-809218775d76", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [System.ComponentModel.Browsable(true)]
        [ReadOnly(false)]
        public string Name
        {
            get { return proptestclassWrap.Name; }
            set { proptestclassWrap.Name = (string)value; }
        }

        [AccessUidAttribute("FB5A5222-F36E-40ca-BDE9-8EF3727AC4B0")]
        [LocCategory("MainGroup", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDescriptionAttribute("FB5A5222-F36E-40ca-BDE9-8EF3727AC4B0_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [LocDisplayName("FB5A5222-F36E-40ca-BDE9-8EF3727AC4B0", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [System.ComponentModel.Browsable(true)]
        [ReadOnly(false)]
        public bool Flag
        {
            get { return proptestclassWrap.Flag; }
            set { proptestclassWrap.Flag = (bool)value; }
        }

        /// <summary>
        /// Has no setter, so the grid can expand the child object but never replace it.
        /// </summary>
        [AccessUidAttribute("D7B5B683-3072-4c9d-9025-A8C40EDD0B5E")]
		[LocDescriptionAttribute("D7B5B683-3072-4c9d-9025-A8C40EDD0B5E_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
		[LocDisplayName("D7B5B683-3072-4c9d-9025-A8C40EDD0B5E", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
		[TypeConverter(typeof(SimpleExpand))]
        public Wr_PropTestClassChild Child
        {
            get
            {
                // Built on the first get and cached in _child, so repeated reads return the same
                // object. Because it wraps pp, edits made through the child change pp and not
                // proptestclassWrap.
                if (_child == null)
                {
                    _child = new Wr_PropTestClassChild(pp);
                };
                return _child;
            }
        }
    }
}
