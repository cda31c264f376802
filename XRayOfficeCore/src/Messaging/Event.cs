using System;
using System.Collections.Generic;

namespace XRayOfficeCore.Messaging
{
    /// <summary>
    /// Typ, der ein von der EventQueue aufrufbares Event (ein von ihr verwaltetes Event) repräsentiert.
    /// Events können in analogie zum GUI-Event versus GUI-EventHandler zugestellt werden.
    /// Hier sind die Rollen aber vertauscht: Event wird aufgerufen, EventHandler löst sie aus.
    /// </summary>
    [Serializable]
    public abstract class Event : MarshalByRefObject
    {
        /// <summary>
        /// Key of the owning application; empty for events created with the single-argument
        /// constructor.
        /// </summary>
        protected string _AppKey;
        protected string _EventKey;
        protected List<Abo> _Abos;
        /// <summary>
        /// Löst das Event aus.
        /// </summary>	
        /// <param name="Infos_">Weitergabe von Informationen.</param>
        public abstract void RaiseEvent(object Infos_);
        /// <summary>
        /// Löst das Event aus ohne Info-Weitergabe.
        /// </summary>
        public abstract void RaiseEvent();
        /// <summary>
        /// Constructor
        /// </summary>
        public Event(String AppKey_, String EventKey_)
            : this(EventKey_)
        {
            // Assigned after the chained constructor, which first sets it to an empty string.
            _AppKey = AppKey_;
        }

        public Event(String EventKey_)
        {
            _AppKey = "";
            _EventKey = EventKey_;
            _Abos = new List<Abo>();
        }

        /// <summary>
        /// ensure unlimited lease time
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoting object alive for the whole lifetime of its
            // application domain instead of expiring after the default lease.
            return null;
        }

        public string AppKey
        {
            get { return _AppKey; }
        }

        public string EventKey
        {
            get { return _EventKey; }
        }

        /// <summary>
        /// Liefert die angemeldeten Abonnenten.
        /// </summary>
        public List<Abo> Abos
        {
            // Returns the live list, so adding or removing entries changes the subscribers
            // directly.
            get { return _Abos; }
        }

        public override string ToString()
        {
            // An empty AppKey is shown as "./", e.g. "./Scan"; otherwise "App/Scan".
            if (_AppKey == String.Empty)
                return String.Format("./{0}", _EventKey);
            else
                return String.Format("{0}/{1}", _AppKey, _EventKey);
        }
    }

}
