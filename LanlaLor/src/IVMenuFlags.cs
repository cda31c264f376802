/*
 * Menu options as distinct powers of two, so they combine with bitwise OR: IVM_ZOOM | IVM_FLIP
 * gives 6.
 */
namespace LanlaLor
{
    public enum IVMenuFlags
    {
        IVM_NONE = 0,
        IVM_LOADSAVE = 1,
        IVM_ZOOM = 2,
        IVM_FLIP = 4,
        IVM_PLOT = 8,
        IVM_LUT = 0x10,
        IVM_HISTO = 0x40,
        IVM_PRINT = 0x80,
        IVM_ZEROPOS = 0x100,
        IVM_POLAR = 0x200,
        IVM_SAVE24BMP = 0x400,
        IVM_TRACK_POINT = 0x800,
        IVM_TRACK_LINE = 0x1000,
        IVM_TRACK_RECT = 0x2000,
        IVM_TRACK_ELL = 0x4000,
        IVM_TRACK_POLY = 0x8000,
        IVM_TRACK_ARC = 0x10000,
        /// <summary>
        /// -1 sets every bit, so it covers each flag above; IV_MENUF_ALL has the same value under a
        /// second name.
        /// </summary>
        IVM_ALL = -1,
        IV_MENUF_ALL = -1
    }
}
