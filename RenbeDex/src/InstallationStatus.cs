/*
 * Status codes returned as the process exit code and sent after RESULT:. App sets 9 to 11 on the
 * settings path, 17 for /versions and 21 when a path throws.
 */
namespace RenbeDex
{
    public enum InstallationStatus
    {
        SUCCESS = 0,
        STEAMNOTPRESENT = 1,
        STEAMVRNOTPRESENT = 2,
        INSTALLFAILURE = 3,
        SHUTDOWNSTEAM = 4,
        REQUIREHMDSETUPFAILURE = 5,
        NEEDSUPDATE = 6,
        OPENVRDISABLED = 7,
        OPENVRENABLED = 8,
        FAILINITSDK = 9,
        FAILLOADDLL = 10,
        FAILSHOWSETTINGS = 11,
        FAILRUNSERVICE = 12,
        SERVICERUNNING = 13,
        OPENXRENABLED = 14,
        OPENXRDISABLED = 15,
        CANTENABLESERVICE = 16,
        VERSIONS = 17,
        CANTCREATEFOLDERS = 18,
        CANTWRITEFILES = 19,
        UNINSTALLFAILURE = 20,
        UNSPECIFIEDERROR = 21,
        SERVICENOTRUNNING = 22,
    }
}
