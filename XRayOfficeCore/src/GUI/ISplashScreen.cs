/*
 * Exposes write-only status text, two read-only flags, named action starts returning
 * SplashInformation, and EndInit.
 */
namespace XRayOfficeCore.GUI
{
    public interface ISplashScreen
    {
        string SplashText { set; }

        bool WaitForManualConfirmation { get; }
        bool KillApplication { get; }

        SplashInformation StartAction(string strActionName);

        void EndInit();
    }
}
