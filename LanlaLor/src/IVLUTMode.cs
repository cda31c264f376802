/*
 * Lists three display curve modes, numbered 0 to 2 and named linear, log and gamma.
 */
namespace LanlaLor
{
    public enum IVLUTMode
    {
        CLT_LINEAR = 0,
        CLT_LOG = 1,
        CLT_GAMMA = 2
    }
}
