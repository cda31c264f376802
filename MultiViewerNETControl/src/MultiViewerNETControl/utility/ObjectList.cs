/*
 * Keeps ObjectContainer items in a singly linked list and exposes it to Windows Forms data binding
 * through IBindingList. ListChanged is raised with MultiViewerListEventArgs after inserts,
 * removals and clears. The list is also its own enumerator: GetEnumerator and Reset point one
 * shared cursor node at the head, so all enumerations share a single position. Positional access
 * walks the links from first, while Add, Insert, Remove and Clear keep count, first and last in
 * step. Remove also releases the COM object behind the removed container. Sorting, searching,
 * indexes and CopyTo throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MultiViewerNETControl.utility
{
    /// <summary>
    /// Event data for list changes. Only the container constructor fills RenderObject, ObjectType
    /// and Container. The other constructors leave Container null, RenderObject a null pointer and
    /// ObjectType at its default.
    /// </summary>
    public class MultiViewerListEventArgs : ListChangedEventArgs
    {
        public unsafe MultiViewerListEventArgs(ListChangedType type, Int32 newIndex, ObjectContainer item)
            : base(type, newIndex)
        {
            m_pObject = item.RenderObject;
            m_Type = item.ObjectType;
            m_Item = item;
        }

        public MultiViewerListEventArgs(ListChangedType type, Int32 newIndex, Int32 oldIndex)
            : base(type, newIndex, oldIndex) { }

        public MultiViewerListEventArgs(ListChangedType type, Int32 newIndex, PropertyDescriptor property)
            : base(type, newIndex, property) { }

        public MultiViewerListEventArgs(ListChangedType type, Int32 newIndex)
            : base(type, newIndex) { }

        public unsafe MELTEFEN.MultiViewer.RenderObject* RenderObject
        {
            get { return m_pObject; }
        }

        public ObjectContainer Container
        {
            get { return m_Item; }
        }

        public eObjectType ObjectType
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Pointer and type are read from the container once, when the event is built, and stored
        /// as values.
        /// </summary>
        private unsafe MELTEFEN.MultiViewer.RenderObject* m_pObject;
        private eObjectType m_Type;
        private ObjectContainer m_Item;
    }

    /// <summary>
    /// Notifications are raised synchronously inside the mutating call. No locking is done:
    /// IsSynchronized is false and SyncRoot is the list itself.
    /// </summary>
    public class ObjectList : IBindingList, IEnumerator
    {

        /// <summary>
        /// Singly linked node; next is null on the tail node and on a freshly built node.
        /// </summary>
        public class ObjectNode
        {
            public ObjectContainer item;
            public ObjectNode next;

            public ObjectNode(ObjectContainer container)
            {
                item = container;
                next = null;
            }

            public ObjectNode()
            {
                item = null;
                next = null;
            }
            
        }

        #region IEnumerator Members

        /// <summary>
        /// An empty list has count 0 and null first, last and current.
        /// </summary>
        public ObjectList()
        {
            count = 0;
            first = null;
            last = current = null;
        }

        public virtual IEnumerator GetEnumerator()
        {
            // A fresh sentinel whose next is the head makes the first MoveNext land on the head.
            // Because this list is returned, a second GetEnumerator call restarts any enumeration
            // already running.
            current = new ObjectNode();
            current.next = first;
            return this;
        }

        public virtual object Current
        {
            get
            {
                // Before the first MoveNext the cursor is the sentinel, whose item is null. After
                // MoveNext has returned false, current is null and this getter dereferences it.
                return current.item;

            }
        }
        public virtual bool MoveNext()
        {
            // Advances and tests in one step: for list A,B the calls return true, true, then
            // false.
            return ((current = current.next) != null);
        }

        public virtual void Reset()
        {
            current = new ObjectNode();
            current.next = first;
        }
        #endregion

        #region ICollection Members
        public virtual int Count
        {
            get
            {
                return count;
            }
        }
        public virtual object SyncRoot
        {
            get
            {
                return (object)this;
            }
        }
        public virtual bool IsSynchronized
        {
            get
            {
                return false;
            }
        }
        public virtual void CopyTo(System.Array array, int index)
        {
            throw new NotSupportedException("method not supported");
        }
        #endregion

        #region IList Members
        /// <summary>
        /// Reaching a position means following index next links from first, so the cost grows with
        /// the index. For A,B,C, index 2 follows two links and returns C.
        /// </summary>
        public virtual object this[int index]
        {
            get
            {
                if (index > count)
                {
                    throw new IndexOutOfRangeException();
                }
                ObjectNode node = first;
                if (0 < index)
                {
                    for (int i = 0; i < index; i++)
                    {
                        node = node.next;
                    }
                }

                return node.item;

            }
            // Replaces the item in place without touching links or count, and raises no
            // ListChanged.
            set
            {
                if (index > count)
                {
                    throw new IndexOutOfRangeException();
                }
                ObjectNode node = first;
                if (0 < index)
                {
                    for (int i = 0; i < index; i++)
                    {
                        node = node.next;
                    }
                }

                node.item = (ObjectContainer)value;
            }
        }

        public virtual bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsFixedSize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Appends after last. On an empty list the new node becomes first, last and the
        /// enumeration cursor together. Returns the count after adding, one more than the new
        /// item's index: adding to a two-item list returns 3.
        /// </summary>
        public virtual int Add(object value)
        {
            if (last != null)
            {
                last.next = new ObjectNode((ObjectContainer)value);
                last = last.next;
            }
            else
            {
                last = first = current = new ObjectNode((ObjectContainer)value);
            }
            this.count++;
            // Add raises ListChanged only when at least one handler is attached.
            if (handler != null)
                handler(this, new MultiViewerListEventArgs(System.ComponentModel.ListChangedType.ItemAdded, count - 1));
            return count;
        }

        /// <summary>
        /// Drops the head and sets first, last and current to null. Then raises a Reset
        /// notification with both indexes 0.
        /// </summary>
        public virtual void Clear()
        {
            if (first != null)
            {
                first.next = null;
                first = null;
            }

            current = last = first;

            count = 0;
            if (handler != null)
                handler(this, new MultiViewerListEventArgs(System.ComponentModel.ListChangedType.Reset,0,0));
        }

        /// <summary>
        /// Calls Equals on each stored item and stops at the first match. For A,B,C, IndexOf(B)
        /// returns 1 after one step.
        /// </summary>
        public virtual int IndexOf(object value)
        {
            ObjectNode node = first;
            int i = 0;
            if (node != null)
            {
                do
                {
                    if (node.item.Equals(value))
                        break;
                    node = node.next;
                    i++;
                } while (node != null);
            }

            // If the value is not found, IndexOf returns -1.
            if (node == null)
                return -1;

            return i;
        }

        /// <summary>
        /// Static object.Equals is used, so a null item or a null value is compared without calling
        /// a method on it.
        /// </summary>
        public virtual bool Contains(object value)
        {
            for (ObjectNode node = first; node != null; node = node.next)
            {
                if (object.Equals(node.item, value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Example: inserting N at 2 into A,B,C walks nodePrev from A to B and gives A,B,N,C. Index
        /// 3 appends and moves last to N. An index above count throws IndexOutOfRangeException
        /// before anything changes.
        /// </summary>
        public virtual void Insert(int index, object value)
        {
            if (index > count)
            {
                throw new IndexOutOfRangeException();
            }
            ObjectNode node = first;
            if (0 < index)
            {
                for (int i = 0; i < index; i++)
                {
                    node = node.next;
                }
            }

            ObjectNode newNode = new ObjectNode((ObjectContainer)value);
            // The new node is linked before the node at index, so it ends up at position index,
            // and last moves when it is appended at the end.
            if (index == 0)
            {
                newNode.next = first;
                first = newNode;
            }
            else
            {
                ObjectNode nodePrev = first;
                for (int i = 1; i < index; i++)
                {
                    nodePrev = nodePrev.next;
                }
                newNode.next = nodePrev.next;
                nodePrev.next = newNode;
            }
            if (newNode.next == null)
                last = newNode;

            count++;
            if (handler != null)
                handler(this, new MultiViewerListEventArgs(System.ComponentModel.ListChangedType.ItemAdded, count - 1));
        }

        /// <summary>
        /// Finds the first node whose item equals the target, tracking the node before it, and
        /// unlinks it. Then raises ItemDeleted carrying the removed container. A target not in the
        /// list throws IndexOutOfRangeException. An empty selection collection does nothing at all.
        /// </summary>
        public virtual void Remove(object item)
        {
            ObjectNode target = first;
            ObjectNode node = first;
            ObjectNode prev = first;

            // Remove accepts a list item or a list box selection collection; for a collection it
            // removes only the first selected entry.
            ListBox.SelectedObjectCollection coll = item as ListBox.SelectedObjectCollection;

            if (coll == null || coll.Count != 0)
            {
                ObjectContainer itemToRemove = coll != null ? (ObjectContainer)coll[0] : (ObjectContainer)item;

                if (target != null)
                {
                    do
                    {
                        if (target.item.Equals(itemToRemove))
                            break;
                        prev = target;
                        target = target.next;
                    } while (target != null);
                }

                if (target == null)
                    throw new System.IndexOutOfRangeException();

                node = first;

                // With one node left, first equals last, so Clear empties the list and raises
                // Reset instead of ItemDeleted. Count then becomes 0 through Clear rather than
                // through the decrement below.
                if (last == node)
                {
                    Clear();
                }
                else
                {
                    // Removing the head just moves first to the second node; last is unaffected
                    // because the list has more than one node here.
                    if (target == node)
                        first = target.next;
                    else
                    {
                        prev.next = target.next;

                        // Removing the tail moves last back to prev. For A,B,C, removing C leaves
                        // B as last and count 2, the index reported in the event.
                        if (target == last)
                        {
                            last = prev;
                            prev.next = null;
                        }
                    }

                    count--;
                    if (handler != null)
                        handler(this, new MultiViewerListEventArgs(ListChangedType.ItemDeleted, count, itemToRemove));
                }

                // The COM reference behind the container is released on both paths, after the
                // notification has been raised.
                Marshal.ReleaseComObject(itemToRemove.IUnknownPtr);
            }
        }

        /// <summary>
        /// Reads the item through the indexer, so a bad index fails before anything is removed.
        /// Remove then searches by equality, so with several equal items the first match is
        /// unlinked.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            // The item read here is passed on to Remove as a list item.
            object item = this[index];
            Remove(item);
            if (handler != null)
                handler(this, new MultiViewerListEventArgs(System.ComponentModel.ListChangedType.ItemDeleted, count, (ObjectContainer)item));
        }
        #endregion

        #region IBindingList Members

        public virtual bool AllowNew
        {
            get { return true; }
        }

        public virtual bool AllowEdit
        {
            get { return true; }
        }

        public virtual bool AllowRemove
        {
            get { return true; }
        }

        /// <summary>
        /// Add, AddNew, Insert, Remove, RemoveAt and Clear raise ListChanged; the indexer setter
        /// does not.
        /// </summary>
        public virtual bool SupportsChangeNotification
        {
            get { return true; }
        }

        public virtual bool SupportsSearching
        {
            get { return false; }
        }

        public virtual bool SupportsSorting
        {
            get { return false; }
        }

        public virtual bool IsSorted
        {
            get { return false; }
        }

        public virtual PropertyDescriptor SortProperty
        {
            get { throw new NotSupportedException("property not supported"); }
        }

        public virtual ListSortDirection SortDirection
        {
            get { throw new NotSupportedException("property not supported"); }
        }

        /// <summary>
        /// The appended node comes from the parameterless ObjectNode constructor. Its item is null,
        /// and that item is what is returned.
        /// </summary>
        public virtual object AddNew()
        {
            if (last != null)
            {
                last.next = new ObjectNode();
                last = last.next;
            }
            else
            {
                last = first = current = new ObjectNode();
            }
            count++;
            if (handler != null)
                handler(this, new MultiViewerListEventArgs(System.ComponentModel.ListChangedType.ItemAdded, count - 1));
            return last.item;
        }
        public virtual void AddIndex(PropertyDescriptor property)
        {
            throw new System.NotSupportedException("method not supported");
        }
        public virtual void ApplySort(PropertyDescriptor property, ListSortDirection lsd)
        {
            throw new System.NotSupportedException("method not supported");
        }
        public virtual int Find(PropertyDescriptor property, object key)
        {
            throw new System.NotSupportedException("method not supported");
        }
        public virtual void RemoveIndex(PropertyDescriptor property)
        {
            throw new System.NotSupportedException("method not supported");
        }
        public virtual void RemoveSort()
        {
            throw new System.NotSupportedException("method not supported");
        }
        /// <summary>
        /// Custom accessors keep subscribers in the handler field. Each mutating method checks that
        /// field and invokes it directly.
        /// </summary>
        public virtual event ListChangedEventHandler ListChanged
        {
            add { handler = (ListChangedEventHandler)System.Delegate.Combine(handler, value); }
            remove { handler = (ListChangedEventHandler)System.Delegate.Remove(handler, value); }
        }
        #endregion

        private ListChangedEventHandler handler;

        /// <summary>
        /// Every method that adds or removes a node adjusts count alongside the links, so Count is
        /// read without walking the list.
        /// </summary>
        private Int32 count;
        private ObjectNode first;
        private ObjectNode last;
        /// <summary>
        /// Enumeration cursor shared by GetEnumerator, Reset, MoveNext and Current. Add and AddNew
        /// also set it to the new node when the list was empty.
        /// </summary>
        private ObjectNode current;
    }


}
