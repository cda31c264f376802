/*
 * Holds a user name and an integer user level, both set by the constructor. Afterwards the name
 * can be read and replaced through UserName.
 */
namespace XRayOfficeCore
{
    public class User
    {
        private string _strUserName;
        private int _nUserLevel;

        public User(string strUserName, int nUserLevel)
        {
            _nUserLevel = nUserLevel;
            _strUserName = strUserName;
        }

        /// <summary>
        /// Gets or Sets the name of the User.
        /// </summary>
        public string UserName
        {
            get
            {
                return this._strUserName;
            }
            set
            {
                this._strUserName = value;
            }
        }
    }
}
