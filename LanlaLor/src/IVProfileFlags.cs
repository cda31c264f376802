/*
 * Profile choices whose nonzero values sit on separate bits, so 3 would select both.
 */
namespace LanlaLor
{
    public enum IVProfileFlags
    {
        IVP_NONE = 0,
        IVP_HISTOGRAMM = 1,
        IVP_LINE_PROFILE = 2
    }
}
