/*
 * Plain data holder with four read/write properties, each backed by its own private field, with no
 * validation or change notification.
 */
namespace XRayOfficeCore.AccessManagement
{
    public class PropTestClass
    {
        #region Members

        private string _strName;
        private int _nAlter;
        private double _dEinkommen;
        private bool _bFlag;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every field at its default: Name null, Alter and Einkommen zero, Flag false.
        /// </summary>
        public PropTestClass()
        {
        }

        #endregion

        #region Properties

        public bool Flag
        {
            get { return _bFlag; }
            set { _bFlag = value; }
        }

        public double Einkommen
        {
            get { return _dEinkommen; }
            set { _dEinkommen = value; }
        }

        public int Alter
        {
            get { return _nAlter; }
            set { _nAlter = value; }
        }

        public string Name
        {
            get { return _strName; }
            set { _strName = value; }
        }

        #endregion
    }
}
