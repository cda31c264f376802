using System;
using System.ComponentModel;
using System.Drawing;

namespace XRayOfficeCore.GUI
{
    /// <summary>
    /// One row of the splash screen: a loading step, its error text ("" while all is well) and its
    /// status image. Finished() reports the step as done, once.
    /// </summary>
    public class SplashInformation : INotifyPropertyChanged
    {
        private string _strActionName;
        private string _strErrormessage = string.Empty;
        private Image _imgStatus;
        private bool _bFinished;

        public SplashInformation(string strActionName)
        {
            _strActionName = strActionName;
        }

        public event EventHandler ActionDone;

        /// <summary>
        /// The grid bound to the rows shows changed values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string ActionName
        {
            get { return _strActionName; }
        }

        public string Errormessage
        {
            get { return _strErrormessage; }
        }

        public Image Status
        {
            get { return _imgStatus; }
            set
            {
                _imgStatus = value;
                OnPropertyChanged("Status");
            }
        }

        public void ActionError(string strMessage)
        {
            _strErrormessage = strMessage;
            OnPropertyChanged("Errormessage");
        }

        public void ActionError(Exception ex)
        {
            ActionError(ex.Message);
        }

        public void Finished()
        {
            if (_bFinished)
                return;
            _bFinished = true;
            if (ActionDone != null)
                ActionDone(this, EventArgs.Empty);
        }

        private void OnPropertyChanged(string strName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(strName));
        }
    }
}
