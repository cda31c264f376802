/*
 * Exposes a PropTestClass's Einkommen to a property grid under the name EinkommenXXX, forwarding
 * get and set directly to the wrapped object. Wr_PropTestClass creates it on first read of its
 * Child property, and the class attributes reuse that property's uid and keys.
 */
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper;
using de.Bravavex.MELTEFEN.Controls.PropertyGridHelper.Converters;
using System.ComponentModel;

namespace XRayOfficeCore.AccessManagement
{
    [AccessUidAttribute("D7B5B683-3072-4c9d-9025-A8C40EDD0B5E")]
	[LocDescriptionAttribute("D7B5B683-3072-4c9d-9025-A8C40EDD0B5E_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
	[LocDisplayName("D7B5B683-3072-4c9d-9025-A8C40EDD0B5E", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
    [TypeConverter(typeof(SimpleExpand))]
    public class Wr_PropTestClassChild
    {
        private PropTestClass proptestclassWrap;

        /// <summary>
        /// Keeps the reference without a null check; a null here makes EinkommenXXX throw on first
        /// access.
        /// </summary>
        public Wr_PropTestClassChild(PropTestClass obj)
        {
            proptestclassWrap = obj;
        }

        /// <summary>
        /// Unlike the parent's read-only Einkommen, this one is editable (ReadOnly(false)), and
        /// each write goes straight to the wrapped instance's Einkommen.
        /// </summary>
        [AccessUidAttribute("BD1F91F0-4940-4a74-8A57-9EF1CC6597D5")]
		[LocDescriptionAttribute("BD1F91F0-4940-4a74-8A57-9EF1CC6597D5_d", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
		[LocDisplayName("BD1F91F0-4940-4a74-8A57-9EF1CC6597D5", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [ReadOnly(false)]
		[LocCategory("MainGroup", "XRayOfficeCore.AccessManagement.Wr_PropTestClass", "XRayOfficeUserManagement")]
        [Browsable(true)]
        public double EinkommenXXX
        {
            get { return proptestclassWrap.Einkommen; }
            set { proptestclassWrap.Einkommen = (double)value; }
        }
    }
}
