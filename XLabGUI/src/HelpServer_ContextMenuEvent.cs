/*
 * Delegate types for object-control, source-type and context-menu events; ContextMenuMaker raises
 * the last.
 */
namespace XLabGUI
{
    public delegate void ObjectControlChanged(object obj, MyEventArgs me);

    public delegate void SourceTypeChanged(object obj, SourceEventArgs se);

    public delegate void MyContextMenuEvent(object mk, ContextMenuEventArgs args);
}
