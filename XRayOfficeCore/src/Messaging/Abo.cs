using System;

namespace XRayOfficeCore.Messaging
{
    /// <summary>
    /// Abonnement typisiert für tool-Abos.
    /// </summary>	
    [Serializable]
    public class Abo : MarshalByRefObject
    {
        /// <summary>
        /// Methodensignatur für das Abonnement. Angelehnt an die ehemalige EventHandlerDelegat-Signatur,
        /// hinter der auch zusätzlich Information übergeben wurde.
        /// </summary>
        /// <param name="_Sender">Sender des aboelements.</param>
        /// <param name="_Args">Eventargs; anstatt davon auszugehen, dass Infos vom Typ
        /// Bildinfo werden (obwohl es in der Praxis so ist) wird diese Interface
        /// offen gelassen und auf den typisierten Eventhandler mit der selben Gültigkeit
        /// fallback'ed.</param>
        public delegate void
            ReceiveAboDelegate(
            Event _Sender,
            ReceiveAboArgs _Args);

        /// <summary>
        /// Subscriber callback; the constructor stores it as given without checking it.
        /// </summary>
        protected ReceiveAboDelegate _AboDelegate;

        /// <summary>
        /// Konstruktor. 
        /// </summary>
        public Abo(
            ReceiveAboDelegate AboDelegate_
            )
        {
            _AboDelegate = AboDelegate_;
        }

        public override object InitializeLifetimeService()
        {
            // A null lease keeps the subscription reachable over remoting as long as its domain
            // lives.
            return null;
        }

        /// <summary>
        /// Sorgt für die synchrone Zustellung der Nachricht.
        /// </summary>
        public void DeliverSync(
            Event _Sender, object _Infos)
        {
            // Runs on the raising thread, so exceptions from the subscriber reach the caller.
            _AboDelegate(
                _Sender, new ReceiveAboArgs(_Infos));
        }

        /// <summary>
        /// Sorgt für asynchrone Zustellung der Nachricht.
        /// </summary>
        public void DeliverASync(
            Event _Sender, object _Infos)
        {
            // delegieren
            object o = new object();
            // Runs on a thread-pool thread; the state object is passed but never read.
            _AboDelegate.BeginInvoke(
                _Sender,
                new ReceiveAboArgs(_Infos),
                new AsyncCallback(this.FinishedASync), o);
        }

        /// <summary>
        /// Methode, die nach Delegation als Callbackmethode fungiert.
        /// </summary>
        protected void FinishedASync(System.IAsyncResult r)
        {
            if (r.IsCompleted)
            {
                // EndInvoke completes the async call and releases its resources. Any exception
                // thrown by the subscriber is rethrown here, on the callback thread, and logged.
                try
                {
                    this._AboDelegate.EndInvoke(r);
                }
                catch (Exception ex)
                {
                    Logger.getInstance().Write(ex, LogType.Error);
                }
            }
        }
    }
}
