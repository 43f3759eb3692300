/*
 * Levels read as an integer from /status-messages; default ALL.
 */
namespace RenbeDex.Enums
{
    public enum StatusMessageAllow
    {
        ALL = 0,
        ONLYSUCCESS = 1,
        ONLYERROR = 2,
        NONE = 3
    }
}
