/*
 * Lists the vid values of two vendors, and for each a master and a slave pid where the slave is
 * the master plus one.
 */
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik.DevCom
{
    public enum MrDeviceVidType : int
    {
        Xtal = 12257,
        Dorranix = 14174,
    }


    public enum MrDevicePid
    {
        Error = -1,
        XtalMasterPort = 22,
        XtalSlavePort = 23,
        DorranixMasterPort = 262,
        DorranixSlavePort = 263,
    }
}
