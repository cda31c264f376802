using System;
using System.Collections;
using System.Threading;

namespace XRayOffice.Messaging
{
	/// <summary>
	/// Stellt Nachrichtendienst (Singleton-Objekt) zur Verfügung.
	/// </summary>
	public class Messenger
	{
		private static Messenger s_messenger;
		private ArrayList       _arrAbos;
		private ArrayList       _arrRegisterList;
		private ArrayList       _arrDeregisterList;
		private ArrayList		_arrLockList;

		/// <summary>
		/// Messaging Konstruktor.
		/// </summary>
		private Messenger()
		{
			this._arrAbos = new ArrayList();
			this._arrRegisterList = new ArrayList();
			this._arrDeregisterList = new ArrayList();
			this._arrLockList = new ArrayList();
		}

		/// <summary>
		/// Gibt Instanz des Messengers zurück.
		/// </summary>
		public static Messenger getInstance()
		{
			// The instance is created on the first call and shared from then on.
			if ( s_messenger == null )
			{
				s_messenger = new Messenger();
			}
			return s_messenger;
		}

		/// <summary>
		/// Sends the error as message with key "LogThisError".
		/// </summary>
		/// <param name="sender">Sender of message.</param>
		/// <param name="ex">Exception to log.</param>
		public void LogThisError(object sender, Exception ex)
		{
			// If nothing is subscribed under "LogThisError", the error is dropped silently.
			s_messenger.SendMessage(sender, "LogThisError", ex);
		}

		/// <summary>
		/// Meldet die Methode einer Klasse als Abonnement für einen Messagequeue bei bestimmtem Key an.
		/// </summary>
		/// <param name="objSender">Objekt des Aufrufers.</param>
		/// <param name="abo">Referenz auf Methode des Aufrufers (Muss die Signatur "(object sender, object infos)" haben.</param>
		/// <param name="strKey">Key des Event für das abonniert wird.</param>
		public void Register(object objSender, MessageAbo abo, string strKey)
		{
			// An empty lock list means no dispatch is running, so the subscription can be added
			// straight away. Otherwise it waits in the register list.
			// The lock list is shared with dispatches on other threads (the simulator's listener,
			// asynchronous sends), so it is read and changed under its own lock.
			lock ( _arrLockList )
			{
			if ( _arrLockList.Count == 0 )
			{
				_arrAbos.Add(new MsgAbo(objSender, abo, strKey));
			}
			else
			{
				_arrRegisterList.Add(new MsgAbo(objSender, abo, strKey));
			}
			}
		}

		/// <summary>
		/// Meldet die Abonnements einer Klasse für einen Messagequeue bei bestimmtem Key ab.
		/// </summary>
		/// <param name="objSender">Objekt des Aufrufers.</param>
		/// <param name="strKey">Key der Abonnements die gelöscht werden.</param>
		public void Unregister(object objSender, string strKey)
		{
			int i = 0;
			MsgAbo abo;
			lock ( _arrDeregisterList )
			{
				// Matches are only queued here. They are taken out of the subscription list at the
				// end of the next outermost dispatch.
				for ( i = this._arrAbos.Count - 1; i >= 0; i-- )
				{
					abo = (MsgAbo)this._arrAbos[i];
					// The sender is compared by reference and the key by string value.
					if ( abo.Sender == objSender && abo.Key == strKey )
					{
						this._arrDeregisterList.Add(abo);
					}
				}
			}
		}

		/// <summary>
		/// Meldet alle Abonnements einer Klasse für einen Messagequeue ab.
		/// </summary>
		/// <param name="objSender">Objekt des Aufrufers.</param>
		public void Unregister(object objSender)
		{
			int i = 0;
			MsgAbo abo;
			lock ( _arrDeregisterList )
			{
				for ( i = this._arrAbos.Count - 1; i >= 0; i-- )
				{
					abo = (MsgAbo)this._arrAbos[i];
					// Removes every subscription of this sender, whatever its key.
					if ( abo.Sender == objSender )
					{
						this._arrDeregisterList.Add(abo);
					}
				}
			}
		}

		/// <summary>
		/// Sendet Message mit oder ohne Übergabe von Argumenten synchron. Sender wartet auf Aufruf aller Abonnements.
		/// </summary>
		/// <param name="objSender">Objekt des Senders.</param>
		/// <param name="strKey">Key des Event.</param>
		/// <param name="objInfos">Argumente.</param>
		public void SendMessage(object objSender, string strKey, object objInfos)
		{
			RaiseEvent(objSender, strKey, objInfos, this._arrAbos, false);
		}

		/// <summary>
		/// Sendet Message ohne Argumente synchron.
		/// </summary>
		/// <param name="objSender">Objekt des Senders.</param>
		/// <param name="strKey">Key des Event.</param>
		public void SendMessage(object objSender, string strKey)
		{
			SendMessage(objSender, strKey, null);
		}

		/// <summary>
		/// Sendet Message mit oder ohne Übergabe von Argumenten asynchron. Sender wartet nicht auf Aufruf aller Abonnements.
		/// </summary>
		/// <param name="objSender">Objekt des Senders.</param>
		/// <param name="strKey">Key des Event.</param>
		/// <param name="objInfos">Argumente.</param>
		public void SendMessageAsync(object objSender, string strKey, object objInfos)
		{
			new Thread(delegate()
			{
				// The whole dispatch runs on a new thread, and the caller returns at once.
				RaiseEvent(objSender, strKey, objInfos, this._arrAbos, true);
				return;
			}).Start();
		}

		private void RaiseEvent(object objSender, string strKey, object objInfos, ArrayList arrAbosCopy, bool bAsync)
		{
			// A fresh marker object lets the Remove at the end take out exactly this dispatch's
			// entry.
			MsgAbo lockAbo = new MsgAbo(null, null, null);
			// Each dispatch adds its own marker, so the count is the number of dispatches running,
			// including nested sends made from inside a handler.
			lock ( _arrLockList )
				_arrLockList.Add(lockAbo);
			// The marker goes in any case: a handler that throws (or a listener thread aborted
			// while it dispatches) would leave it, and later registrations would wait for ever.
			try
			{
			foreach ( MsgAbo abo in arrAbosCopy )
			{
				if ( abo.Key == strKey )
				{
					try
					{
						// A subscription queued for removal is skipped at once, even though it
						// stays in the list until the outermost dispatch ends.
						if ( !this._arrDeregisterList.Contains(abo) )
						{
							MessageAbo meNew = abo.Abo;
							if ( bAsync )
							{
								// Each handler starts on its own and is not awaited, so handlers
								// may run after this dispatch has returned.
								meNew.BeginInvoke(objSender, objInfos, null, null);
							}
							else
							{
								meNew.Invoke(objSender, objInfos);
							}
							
						}
					} catch
					{
						throw;
					}
				}
			}
			// No other dispatch starts while the queued changes are applied.
			lock ( _arrLockList )
			{
			// Only the outermost dispatch, where the count is still 1, applies the queued
			// removals. Nested dispatches leave them queued so the list being enumerated is not
			// changed.
			if ( this._arrLockList.Count == 1 && this._arrDeregisterList.Count > 0 )
			{
				lock ( this._arrDeregisterList )
				{
					lock ( this._arrAbos )
					{
						foreach ( MsgAbo abo in this._arrDeregisterList )
						{  
							this._arrAbos.Remove(abo);
						}   
						this._arrDeregisterList.Clear();
					}
				}
			}
			// Queued additions are applied after the removals, and only by the outermost dispatch.
			// They receive messages from the next send on.
			if ( this._arrLockList.Count == 1 && this._arrRegisterList.Count > 0 )
			{
				lock ( this._arrRegisterList )
				{
					lock ( this._arrAbos )
					{
						foreach ( MsgAbo abo in this._arrRegisterList )
						{  
							this._arrAbos.Add(abo);
						}   
						this._arrRegisterList.Clear();
					}
				}
			}
			}
			}
			finally
			{
				lock ( _arrLockList )
					_arrLockList.Remove(lockAbo);
			}
		}

		private class MsgAbo
		{
			private object _objSender;
			private MessageAbo _objAbo;
			private string _strKey;

			public MsgAbo(object objSender, MessageAbo abo, string strKey)
			{
				_objSender = objSender;
				_objAbo = abo;
				_strKey = strKey;
			}

			public object Sender
			{
				get
				{
					return this._objSender;
				}
				set
				{
					this._objSender = value;
				}
			}

			public MessageAbo Abo
			{
				get
				{
					return this._objAbo;
				}
				set
				{
					this._objAbo = value;
				}
			}

			public string Key
			{
				get
				{
					return this._strKey;
				}
				set
				{
					this._strKey = value;
				}
			}
		}
	}	
}
