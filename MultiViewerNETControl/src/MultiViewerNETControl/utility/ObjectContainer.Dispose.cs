namespace MultiViewerNETControl.utility
{
    /// <summary>
    /// The kind of a render object; nothing in this control names one.
    /// </summary>
    public enum eObjectType
    {
    }

    public partial class ObjectContainer
    {
        private void DisposeManagedResources()
        {
            if (m_pAttributes != null)
            {
                m_pAttributes.Dispose();
            }
        }
    }
}
