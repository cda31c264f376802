namespace XRayOfficeCore.NetCOM
{
    /// <summary>
    /// Holds a COM ProgID and server name; both default to empty strings.
    /// </summary>
    public class ComObjectData
    {
        /// <summary>
        /// Name of associated ProgID.
        /// </summary>
        protected string m_strProgId = string.Empty;
        /// <summary>
        /// COM Server.
        /// </summary>
        protected string m_strServer = string.Empty;

        /// <summary>
        /// Constructs default ComObjectData.
        /// </summary>
        public ComObjectData()
        {
        }
        /// <summary>
        /// Constructs ComObjectData with given data.
        /// </summary>
        /// <param name="strProgID">Name of ProgID for ComObject.</param>
        /// <param name="strServer">Name of the server.</param>
        public ComObjectData(string strProgID, string strServer)
        {
            m_strProgId = strProgID;
            m_strServer = strServer;
        }
        /// <summary>
        /// Gets or sets a Program Id.
        /// </summary>
        public string ProgID
        {
            get { return m_strProgId; }
            set { m_strProgId = value; }
        }
        /// <summary>
        /// Gets or sets a Server.
        /// </summary>
        public string Server
        {
            get { return m_strServer; }
            set { m_strServer = value; }
        }
    }
}
