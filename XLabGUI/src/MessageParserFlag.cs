/*
 * Message kinds as bit values 1, 2, 4 and 8, so they can be combined; for example, MESSAGE | ERROR
 * is 6.
 */
namespace XLabGUI
{
    enum MessageParserFlag
    {
        PROGRESS = 1,
        MESSAGE = 2,
        ERROR = 4,
        FATALERROR = 8

    }
}
