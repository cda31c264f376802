/*
 * Internal interface for types that expose a read-only PropertyList of public properties.
 */
namespace XLabGUI
{
    internal interface ICustomClass
    {
        PropertyList PublicProperties
        {
            get;
        }
    }
}
