/*
 * Holds a named render object: a pointer to a native RenderObject, its attributes wrapper, an
 * object type and an untyped object reference. ToString returns the name. Both the public
 * Dispose() and the finalizer end in Dispose(true), which calls DisposeManagedResources.
 */
using System;
using MELTEFEN.MultiViewer;

namespace MultiViewerNETControl.utility
{
    public unsafe partial class ObjectContainer : IDisposable
    {
        private RenderObjectAttributes m_pAttributes = null;
        private RenderObject* m_pObject;
        private string m_strName;
        private object m_pUnk;
        private eObjectType m_objectType;


        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        public object IUnknownPtr
        {
            get
            {
                return m_pUnk;
            }
            set
            {
                m_pUnk = value;
            }
        }
        public RenderObjectAttributes Attributes { get { return m_pAttributes; } }
        public RenderObject* RenderObject { get { return m_pObject; } }
        public eObjectType ObjectType { get { return m_objectType; } }
        #region dispose
        ~ObjectContainer() { Dispose(false); }
        public override string ToString()
        {
            return m_strName;
        }
        /// <summary>
        /// A false argument means the finalizer called this. That path calls the public Dispose(),
        /// which re-enters with true, so both routes run DisposeManagedResources.
        /// </summary>
        protected virtual void Dispose(bool beingDisposed)
        {
            if (beingDisposed)
            {
                DisposeManagedResources();
            }
            else
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer no longer runs, so DisposeManagedResources
            // is not reached a second time through it.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    };
}
