/*
 * Zoom steps indexed from IV_ZOOM_1_16 at 0 to IV_ZOOM_16 at 8; the names double per step, with
 * IV_ZOOM_1 in the middle at 4.
 */
namespace LanlaLor
{
    public enum IVZoomFaktor
    {
        IV_ZOOM_1_16 = 0,
        IV_ZOOM_1_8 = 1,
        IV_ZOOM_1_4 = 2,
        IV_ZOOM_1_2 = 3,
        IV_ZOOM_1 = 4,
        IV_ZOOM_2 = 5,
        IV_ZOOM_4 = 6,
        IV_ZOOM_8 = 7,
        IV_ZOOM_16 = 8
    }
}
