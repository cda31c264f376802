/*
 * Keeps a list of named events, each keyed by an application key and an event key, with
 * subscribers (Abo) attached, and queues raise requests instead of delivering them at once. Events
 * created with only an event key are looked up with an empty application key. When the list gains
 * or loses events, one of two built-in default events, named by the application settings, is
 * queued too. Requests are delivered only when DoEventHandling is called, one per call, in the
 * order they were queued.
 */
using System;
using System.Collections.Generic;

namespace XRayOfficeCore.Messaging
{
    [Serializable()]
    public class MessagingServer : MarshalByRefObject 
    {

        /// <summary>
        /// Not serialized, so a deserialized copy has null EventList and RequestQueue; only
        /// DefaultEvents is carried over.
        /// </summary>
        [NonSerialized()] 
        private System.Collections.Generic.List<Event> EventList;
        /// <summary>
        /// Holds the create and destroy notifications apart from EventList, so the Event lookups
        /// and the destroy methods never reach them.
        /// </summary>
        private System.Collections.Generic.List<Event> DefaultEvents;
        [NonSerialized()] 
        private System.Collections.Generic.Queue<Request> RequestQueue;

        public MessagingServer()
        {
            this.EventList = new System.Collections.Generic.List<Event>();
            this.RequestQueue = new System.Collections.Generic.Queue<Request>();

            this.DefaultEvents = new System.Collections.Generic.List<Event>();
            this.DefaultEvents.Add(new SyncEvent(Properties.Settings.Default.NameOfCreateEvent));
            this.DefaultEvents.Add(new SyncEvent(Properties.Settings.Default.NameOfDestroyEvent));
        }

        /// <summary>
        /// Returning null gives the remoted instance an unlimited lease, so remoting never
        /// disconnects it for an expired lifetime.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region Eventraising and Signon & off

        public enum EventType
        {
            Sync,
            ASync
        }

        #region Syncs&ASyncs

        /// <summary>
        /// Returns the live list, not a copy; changes made through it bypass the create and destroy
        /// notifications.
        /// </summary>
        public System.Collections.Generic.List<Event> Events
        {
            get { return this.EventList; }
        }

        /// <summary>
        /// Does nothing when an event with the same pair of keys exists, so these methods never add
        /// duplicates.
        /// </summary>
        public void CreateSyncEvent(string AppKey_, string EventKey_)
        {
            if (this.Event(AppKey_, EventKey_) == null)
            {
                this.EventList.Add(new SyncEvent(AppKey_, EventKey_));
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfCreateEvent);
            }
        }

        public void CreateSyncEvent(string EventKey_)
        {
            if (this.Event(EventKey_) == null)
            {
                this.EventList.Add(new SyncEvent(EventKey_));
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfCreateEvent);
            }
        }

        public void CreateASyncEvent(string AppKey_, string EventKey_)
        {
            if (this.Event(AppKey_, EventKey_) == null)
            {
                this.EventList.Add(new ASyncEvent(AppKey_, EventKey_));
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfCreateEvent);
            }
        }
        public void CreateASyncEvent(string EventKey_)
        {
            if (this.Event(EventKey_) == null)
            {
                this.EventList.Add(new ASyncEvent(EventKey_));
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfCreateEvent);
            }
        }

        /// <summary>
        /// EventType picks which of the create methods runs; nothing happens when the keys are
        /// already taken.
        /// </summary>
        public void CreateEvent(EventType Type_, string AppKey_, string EventKey_)
        {
            if (this.Event(AppKey_, EventKey_) == null)
            {
                if (Type_ == EventType.ASync)
                {
                    this.CreateASyncEvent(AppKey_, EventKey_);
                }
                else
                {
                    this.CreateSyncEvent(AppKey_, EventKey_);
                }
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfCreateEvent);
            }
        }

        public void CreateEvent(EventType Type_, string EventKey_)
        {
            if (this.Event(EventKey_) == null)
            {
                if (Type_ == EventType.ASync)
                {
                    this.CreateASyncEvent( EventKey_);
                }
                else
                {
                    this.CreateSyncEvent(EventKey_);
                }
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfCreateEvent);
            }
        }

        #endregion

        /// <summary>
        /// Linear search returning the first event matching both keys, or null.
        /// </summary>
        public Event Event(string AppKey_,string EventKey_)
        {
            foreach (Event E in this.EventList)
            {
                if (E.EventKey == EventKey_ && E.AppKey == AppKey_)
                {
                    return E;
                }
            }
            return null;
        }
        /// <summary>
        /// Matches only events whose AppKey is the empty string; an event made with an application
        /// key is never found here, even with the same EventKey.
        /// </summary>
        public Event Event(string EventKey_)
        {
            foreach (Event E in this.EventList)
            {
                if (E.EventKey == EventKey_ && E.AppKey == "")
                {
                    return E;
                }
            }
            return null;
        }

        public void DestroyEvent(string AppKey_, string EventKey_)
        {
            Event E = this.Event(AppKey_, EventKey_);
            if (E != null)
            {
                this.EventList.Remove(E);
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfDestroyEvent);
            }
        }
        public void DestroyEvent(string EventKey_)
        {
            Event E = this.Event(EventKey_);
            if (E != null)
            {
                this.EventList.Remove(E);
                this.RaiseDefaultEvent(Properties.Settings.Default.NameOfDestroyEvent);
            }
        }

        /// <summary>
        /// Queues the destroy notification even when the list was already empty.
        /// </summary>
        public void DestroyEvents()
        {
            this.EventList.Clear();
            this.RaiseDefaultEvent(Properties.Settings.Default.NameOfDestroyEvent);
        }
        public void DestroyEvents(string AppKey_)
        {
            //Nur alle une eines Anwendungs-Prozesses löschen. 
            //Der zuständige Prozess kann dann ein Destroy an alle senden, wobei man aber nur die eigenen löscht
            for (int i = this.EventList.Count - 1; i >= 0; i--)
			{
                // Walking from the end keeps RemoveAt from shifting entries not yet visited, so
                // adjacent matches are all removed; the destroy notification is queued even if
                // nothing matched.
                if (this.EventList[i].AppKey == AppKey_)
                {
                    this.EventList.RemoveAt(i);
                }
			}
            
            this.RaiseDefaultEvent(Properties.Settings.Default.NameOfDestroyEvent);
        }

        /// <summary>
        /// Without an existing event the subscriber is silently dropped; the EventType overloads
        /// below create the event first instead.
        /// </summary>
        public void SignOn(string AppKey_, string EventKey_, Abo Abo_)
        {
            Event E = this.Event(AppKey_, EventKey_);
            if (E != null)
            {
                E.Abos.Add(Abo_);
            }
        }
        public void SignOn(string EventKey_, Abo Abo_)
        {
            Event E = this.Event(EventKey_);
            if (E != null)
            {
                E.Abos.Add(Abo_);
            }
        }

        /// <summary>
        /// Creates the event when it is missing, then looks it up again to attach the subscriber.
        /// </summary>
        public void SignOn(EventType Type_, string AppKey_, string EventKey_, Abo Abo_)
        {
            Event E = this.Event(AppKey_, EventKey_);
            if (E != null)
            {
                E.Abos.Add(Abo_);
            }
            else
            {
                this.CreateEvent(Type_, AppKey_, EventKey_);
                this.Event(AppKey_, EventKey_).Abos.Add(Abo_);
            }
        }
        public void SignOn(EventType Type_, string EventKey_, Abo Abo_)
        {
            Event E = this.Event(EventKey_);
            if (E != null)
            {
                E.Abos.Add(Abo_);
            }
            else
            {
                this.CreateEvent(Type_, EventKey_);
                this.Event(EventKey_).Abos.Add(Abo_);
            }
        }

        /// <summary>
        /// Only the first default event with that key gets the subscriber; an unknown key is
        /// ignored.
        /// </summary>
        public void SignOnDefaultEvent(string DefaultEventKey_, Abo Abo_)
        {
            foreach (Event e in this.DefaultEvents)
            {
                if (e.EventKey == DefaultEventKey_)
                {
                    e.Abos.Add(Abo_);
                    return;
                }
            }
        }

        /// <summary>
        /// Removing a subscriber that is not attached, or from a missing event, has no effect.
        /// </summary>
        public void SignOff(string AppKey_, string EventKey_, Abo Abo_)
        {
            Event E = this.Event(AppKey_, EventKey_);
            if (E != null)
            {
                if (this.Event(AppKey_, EventKey_) != null)
                    this.Event(AppKey_, EventKey_).Abos.Remove(Abo_);
            }
        }
        public void SignOff(string EventKey_, Abo Abo_)
        {
            Event E = this.Event(EventKey_);
            if (E != null)
            {
                this.Event(EventKey_).Abos.Remove(Abo_);
            }
        }

        public void SignOffDefaultEven(string DefaultEventKey_, Abo Abo_)
        {
            foreach (Event e in this.DefaultEvents)
            {
                if (e.EventKey == DefaultEventKey_)
                {
                    e.Abos.Remove(Abo_);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns false and queues nothing when no event matches; a true result means only that
        /// the request is queued, not that subscribers have been called.
        /// </summary>
        public bool RaiseEvent(string AppKey_, string EventKey_, object Infos_)
        {
            Event E = this.Event(AppKey_, EventKey_);
            if (E != null)
            {
                this.RequestQueue.Enqueue(new Request(E, Infos_));
                return true;
            }
            return false;
        }
        public bool RaiseEvent(string EventKey_, object Infos_)
        {
            Event E = this.Event(EventKey_);
            if (E != null)
            {
                this.RequestQueue.Enqueue(new Request(E, Infos_)); 
                return true; //Raise-Aufruf war erfolgreich
            }
            return false;    //Raise-Aufruf war nicht erfolgreich
        }

        public bool RaiseEvent(string AppKey_, string EventKey_)
        {
            Event E = this.Event(AppKey_, EventKey_);
            if (E != null)
            {
                this.RequestQueue.Enqueue(new Request(E));
                return true;
            }
            return false;
        }
        public bool RaiseEvent(string EventKey_)
        {
            Event E = this.Event(EventKey_);
            if (E != null)
            {
                this.RequestQueue.Enqueue(new Request(E));
                return true; //Raise-Aufruf war erfolgreich
            }
            return false;    //Raise-Aufruf war nicht erfolgreich
        }

        /// <summary>
        /// Queues the given event without checking that it is in EventList.
        /// </summary>
        public void RaiseEvent(Event Event_, object Infos_)
        {
            this.RequestQueue.Enqueue(new Request(Event_, Infos_));
        }

        public void RaiseEvent(Event Event_)
        {
            this.RequestQueue.Enqueue(new Request(Event_));
        }
        
        /// <summary>
        /// Throws when the key matches no default event, with the message built from the
        /// TriedToRaiseNotExistingEvent resource; the callers here pass one of the two configured
        /// names.
        /// </summary>
        protected void RaiseDefaultEvent(string EventKey_)
        {
            foreach (Event Event in this.DefaultEvents)
            {
                if (Event.EventKey == EventKey_)
                {
                    this.RequestQueue.Enqueue(new Request(Event));
                    return;
                }
            }
            throw new Exception(String.Format(Properties.Resources.TriedToRaiseNotExistingEvent, EventKey_));
        }
        #endregion

        #region Messaging

        /// <summary>
        /// Handles at most one queued request per call, so draining the queue needs repeated calls,
        /// e.g. three queued requests need three calls; requests queued while one is being raised
        /// wait for later calls.
        /// </summary>
        public void DoEventHandling()
        {
            if (this.RequestQueue.Count > 0)
            {
                Request req = this.RequestQueue.Dequeue();
                req.RaiseEvent();
            }
        }

        #endregion
    }
}
