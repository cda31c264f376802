/*
 * Delegates to start listening on a path string and to stop.
 */
namespace XLabGUI
{
    public delegate void StartListen(string strPath);
    
    public delegate void StopListen();
}
