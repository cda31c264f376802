/*
 * Lists pixel formats with implicit values 0 to 13; IT_UNKNOWN is 0, the default for an unset
 * field, and IT_FLOAT, the tenth member, is 9.
 */
namespace LanlaLor
{
    public enum ImageType
    {
        IT_UNKNOWN,
        IT_8BIT_GRAYVALUE,
        IT_16BIT_GRAYVALUE,
        IT_32BIT_GRAYVALUE,
        IT_64BIT_GRAYVALUE,
        IT_8BIT_RGB,
        IT_16BIT_RGB,
        IT_24BIT_RGB,
        IT_32BIT_RGB,
        IT_FLOAT,
        IT_DOUBLE,
        IT_8BIT_SIGNED,
        IT_16BIT_SIGNED,
        IT_32BIT_SIGNED
    }
}
