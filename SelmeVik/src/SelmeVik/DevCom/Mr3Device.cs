/*
 * Holds managed records for IPD values, IPD-setting results, service device events and HMD info
 * items, together with MrDeviceDesc. MrDeviceDesc is built with a service type and takes a vid
 * through SetVid. GetPID turns those, plus a master flag, into a port PID: Elletor chooses by the
 * flag alone, while Som chooses by both the flag and the vid.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelmeVik.DevCom;
using static DeviceComms.IDeviceComms;

namespace SelmeVik.DevCom
{
    public class HmdIpd
    {
        public uint left;
        public uint right;
        public uint focus;
        public float leftMeters;
        public float rightMeters;
    }
    public class HmdSetIpdResult
    {
        public class Status
        {
            /// <summary>
            /// Typed as Enum, so the field can hold a boxed value of any enum type, such as an
            /// HwStatus member.
            /// </summary>
            public Enum hwStatus;
            public string message;
        };

        public enum HwStatus
        {
            Unknown = 0,
            Success = 1,
            Overcurrent = 2,
            NoMovement = 3,
            CommError = 4,
            Timeout = 5,
        };

        public Status left;
        public Status right;
    };
    public class SvcDeviceEventData
    {
        public SvcDeviceEvent eventType;
        public SelmeVik.DevCom.DeviceType hwClass;
        public string serialNumber;
    }
    public class HmdInfoItem
    {
        /// <summary>
        /// The flags 1, 2, 4 and 8 OR together into Any (0x0f); Unknown (0xff) sets all eight bits,
        /// which covers every named flag as well.
        /// </summary>
        public enum State : byte
        {
            Unknown = 0xff,
            NotContained = (1 << 0),
            NotDetectable = (1 << 1),
            NotConnected = (1 << 2),
            Connected = (1 << 3),
            Any = 0x0f
        }
        public class AttrValue
        {
            public string attr;
            public string value;
        }

        public string name;
        public State state;
        public List<AttrValue> attrs;
    }

    internal class MrDeviceDesc
    {
        private SelmeVik.ServiceType type;
        private MrDeviceVidType vid;

        public MrDeviceDesc(SelmeVik.ServiceType stype)
        {
            this.type = stype;
        }


        /// <summary>
        /// Only GetDorranixPID reads vid; until SetVid is called, vid holds the default value of
        /// MrDeviceVidType.
        /// </summary>
        public void SetVid(MrDeviceVidType vid_)
        {
            vid = vid_;
        }

        /// <summary>
        /// Service types other than Elletor and Som give 0.
        /// </summary>
        public int GetPID([MarshalAs(UnmanagedType.U1)] bool master)
        {
            // Worked cases: type Som with vid Dorranix and master true gives DorranixMasterPort,
            // cast to int; type Elletor with master false gives XtalSlavePort whatever vid holds.
            int result = 0;
            switch (type)
            {
                case ServiceType.Elletor:
                    result = (int)GetElletorPID(master);
                    break;
                case ServiceType.Som:
                    result = (int)GetDorranixPID(master, vid);
                    break;
            }
            return result;
        }

        private MrDevicePid GetElletorPID([MarshalAs(UnmanagedType.U1)] bool master)
        {
            // The vid is not consulted on this path.
            return master ? MrDevicePid.XtalMasterPort : MrDevicePid.XtalSlavePort;
        }

        /// <summary>
        /// Vid Xtal gives the Xtal ports, and vid Dorranix gives the Dorranix ports. Any other vid
        /// gives Error.
        /// </summary>
        private MrDevicePid GetDorranixPID([MarshalAs(UnmanagedType.U1)] bool master, MrDeviceVidType vid)
        {
            MrDevicePid result;
            if (master)
            {
                switch (vid)
                {
                    case MrDeviceVidType.Xtal:
                        result = MrDevicePid.XtalMasterPort;
                        break;
                    case MrDeviceVidType.Dorranix:
                        result = MrDevicePid.DorranixMasterPort;
                        break;
                    default:
                        result = MrDevicePid.Error;
                        break;
                }
            }
            else
            {
                switch (vid)
                {
                    case MrDeviceVidType.Xtal:
                        result = MrDevicePid.XtalSlavePort;
                        break;
                    case MrDeviceVidType.Dorranix:
                        result = MrDevicePid.DorranixSlavePort;
                        break;
                    default:
                        result = MrDevicePid.Error;
                        break;
                }
            }
            return result;
        }
    }
}
