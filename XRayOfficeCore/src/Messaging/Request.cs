/*
 * Packages an Event together with an optional payload so the event can be raised later through
 * RaiseEvent, which passes the payload on. Because the class is Serializable, serializing a
 * Request also serializes _Event and _Infos, so both must be serializable for that to succeed.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using System.Xml.Schema;

namespace XRayOfficeCore.Messaging
{
    [Serializable()]
    public class Request
    {
        #region Protected Attributes
        protected Event _Event;
        protected object _Infos;
        #endregion

        #region Constructor
        public Request(Event Event_, object Infos_)
        {
            _Event = Event_;
            _Infos = Infos_;
        }

        /// <summary>
        /// Infos is null for requests built this way.
        /// </summary>
        public Request(Event Event_)
            : this(Event_, null)
        { }
        #endregion

        #region Properties
        public Event Event
        {
            get
            {
                return _Event;
            }
        }

        public object Infos
        {
            get
            {
                return _Infos;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Throws NullReferenceException if the request was built with a null Event.
        /// </summary>
        public void RaiseEvent()
        {
            _Event.RaiseEvent(_Infos);
        }
        #endregion
    }
}
