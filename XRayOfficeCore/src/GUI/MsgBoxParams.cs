/*
 * Carries one message box request: a resource id for the text and caption lookup, optional format
 * arguments, and the button, icon and default-button choices. The constructor sets only the id.
 * The other fields keep their enum defaults and a null argument array until assigned.
 */
using COMMONINTERFACESLib;

namespace XRayOfficeCore.GUI
{
    public class MsgBoxParams : IMsgBoxParams
    {
        private MsgBoxButtons _buttons;

        private MsgBoxIcon _icon;

        private MsgBoxDefaultButton _defaultButton;

        private int _nResourceId;

        /// <summary>
        /// When null or empty, MsgBox shows the resource text as it is, without String.Format.
        /// </summary>
        private string[] _astrParameters;

        public MsgBoxParams(int nResourceId)
        {
            _nResourceId = nResourceId;
        }

        public string[] Parameters
        {
            get { return _astrParameters; }
            set { _astrParameters = value; }
        }

        public int ResourceId
        {
            get { return _nResourceId; }
            set { _nResourceId = value; }
        }

        public MsgBoxButtons Buttons
        {
            get { return _buttons; }
            set { _buttons = value; }
        }

        public MsgBoxIcon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public MsgBoxDefaultButton DefaultButton
        {
            get { return _defaultButton; }
            set { _defaultButton = value; }
        }
    }
}
