/*
 * Three delegate types, each taking a single string: output, error and exit messages.
 */
namespace XLabGUI
{
    #region Delegaten

    public delegate void ConsolenOutputString(string strMessage);

    public delegate void ConsolenErrorString(string strError);

    public delegate void ConsolenExitMessage(string strMessage);
    
    #endregion
}
