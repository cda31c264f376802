namespace XRayOfficeCore.Messaging
{
    using System;

    /// <summary>
    /// Nebenläufiges Ereignis
    /// </summary>
    [Serializable()]
    internal class ASyncEvent : Event
    {
        #region Kontruktoren
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="AppKey_">Applikations-Schlüssel</param>
        /// <param name="EventKey_">Ereignis-Schlüssel</param>
        public ASyncEvent(string AppKey_, string EventKey_) : base(AppKey_, EventKey_)
        {
        }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="EventKey_">Ereignis-Schlüssel</param>
        public ASyncEvent(string EventKey_) : base(EventKey_)
        {
        }
        #endregion

        #region Methods (2) 
        // Public Methods (2) 

        /// <summary>
        /// Ereignis auslösen
        /// </summary>
        public override void RaiseEvent()
        {
            // Passes no extra information, so both overloads share one delivery path.
            RaiseEvent(null);
        }

        /// <summary>
        /// Ereignis mit Zusatzinformationen auslösen
        /// </summary>
        /// <param name="Infos_">Zusatzinformationen</param>
        public override void RaiseEvent(object Infos_)
        {
            // The count is read again on every pass because failing subscribers are removed inside
            // the loop.
            for (int i = 0; i < _Abos.Count; i++)
            {
                try
                {
                    _Abos[i].DeliverASync(this, Infos_);
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    // A subscriber whose remote delivery throws a RemotingException is dropped for
                    // good. Stepping i back keeps the next subscriber, which moved into this
                    // index, from being skipped.
                    _Abos.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Gibt den Ereignisnamen als String zurück
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With an empty application key the name shows as "./Key - ASync".
            if (_AppKey == string.Empty) return string.Format("./{0} - ASync", _EventKey);
            return string.Format("{0}/{1} - ASync", _AppKey, _EventKey);
        }
        #endregion 
    }
}
