namespace XRayOfficeCore.Messaging
{
    using System;

    /// <summary>
    /// Synchrones Ereignis: jedes Abo bekommt es, bevor RaiseEvent zurückkehrt.
    /// </summary>
    [Serializable()]
    internal class SyncEvent : Event
    {
        #region Kontruktoren
        public SyncEvent(string AppKey_, string EventKey_) : base(AppKey_, EventKey_)
        {
        }
        public SyncEvent(string EventKey_) : base(EventKey_)
        {
        }
        #endregion

        #region Methods
        public override void RaiseEvent()
        {
            RaiseEvent(null);
        }

        /// <summary>
        /// Ereignis mit Zusatzinformationen auslösen; Abos, die nicht mehr erreichbar sind,
        /// werden entfernt.
        /// </summary>
        public override void RaiseEvent(object Infos_)
        {
            for (int i = 0; i < _Abos.Count; i++)
            {
                try
                {
                    _Abos[i].DeliverSync(this, Infos_);
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    _Abos.RemoveAt(i);
                    i--;
                }
            }
        }

        public override string ToString()
        {
            if (_AppKey == string.Empty) return string.Format("./{0} - Sync", _EventKey);
            return string.Format("{0}/{1} - Sync", _AppKey, _EventKey);
        }
        #endregion
    }
}
