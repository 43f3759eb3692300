// Stand-in for the native types of the vendor's libraries (devcom client dcc, registry client rrc, MR camera
// comms) and of the C++ runtime (std, PPL Concurrency, nlohmann json, fmt, msclr, CRT startup) that the
// decompiled C++/CLI glue of SelmeVik points at. They are opaque here; only the blocks the bridge allocates
// or reads have a size or fields.
using System.Runtime.InteropServices;

internal struct RangeBlock { } internal struct HeaderBlock { } internal struct EnableFlagA { } internal struct EnableFlagB { }
internal struct MarkerValue { } internal struct EmptyRequestA { } internal struct EmptyRequestB { } internal struct EmptyRequestC { }
internal struct EmptyRequestD { } internal struct ResultSlotA { } internal struct ResultSlotB { } internal struct CursorSlot { }
internal struct DescriptorBlock { } internal struct StampCount { } internal struct StampIndex { } internal struct DoubleValueA { }
internal struct DoubleValueB { } internal struct ResetFlag { } internal struct ToggleFlag { } internal struct TrailerBlock { }
internal struct CounterValue { } internal struct RequestNy { } internal struct RequestOa { } internal struct RequestOd { }
internal struct RequestOe { } internal struct RequestOf { } internal struct RequestOg { } internal struct RequestOk { }
internal struct RequestOl { } internal struct SliceBlock { } internal struct BufferSlot { } internal struct PacketHeader { }
internal struct DeviceDllPointer { } internal struct DeviceDllPointerPair { } internal struct DeviceDllDeleter { }
internal struct NativeString { } internal struct NativeStringBase { } internal struct NativeCharBuffer { } internal struct NativeResource { }
internal struct NativeHandleSlot { } internal struct NativeManagerHandle { } internal struct NativeHmdHandle { } internal struct HmdInstance { }
internal enum devcom_hwid_enum { } internal struct ClrPlacementNewTag { } internal struct type_info { } internal struct IRegistryClone { }

[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativeInstances { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ManagerInstances { }
/// <summary>The interfaces the bridge takes from the two loaded libraries.</summary>
internal unsafe struct Instances
{
    public IRegistryClone* registry;
    public elletor.rr.config.IConfigManager* configManager;
    public elletor.devcom.client.IDevComClient* client;
}

namespace b { internal struct LanguageSupport { } internal class ThisModule { } internal enum Progress { unprocessed, executing, executed } }
namespace u { internal struct __clr_placement_new_t { } }
namespace h { internal struct __clr_placement_new_t { } }
namespace d { internal struct __clr_placement_new_t { } }
namespace j { internal struct __clr_placement_new_t { } }
namespace ag { internal struct __clr_placement_new_t { } }
namespace ab { internal struct __clr_placement_new_t { } }
namespace ar.__l2 { internal struct agf { } internal struct agg { } }
namespace at.__l2 { internal struct ajv { } }
namespace DeviceComms.bl.__l2 { internal struct agk { } }
namespace DeviceComms.bp.__l2 { internal struct agj { } }
namespace fmt.v10 { internal struct format_error { } }
namespace msclr.interop.details { internal struct qb { } }
namespace nlohmann.json_abi_v3_11_3.detail { internal struct aws { } }
namespace SelmeVik.DevCom.Dll { internal struct DeviceCommsDllElletor { } }

namespace std
{
    internal struct NativeCharBuffer { } internal struct _Container_base0 { } internal struct _Iterator_base0 { } internal struct _Ref_count_base { }
    /// <summary>
    /// exception, logic_error, runtime_error and future_error are empty structs in this stub and
    /// carry no message, unlike the C++ standard library classes, which hold an explanatory string
    /// returned by what(); future_error there also holds an error code.
    /// </summary>
    internal struct _Zero_then_variadic_args_t { } internal struct _One_then_variadic_args_t { } internal struct exception { }
    internal struct logic_error { } internal struct runtime_error { } internal struct future_error { }
    internal struct aiq { } internal struct aiw { } internal struct aiz { } internal struct ajr { } internal struct ajs { } internal struct aka { }
    internal struct akb { } internal struct aki { } internal struct akz { } internal struct aoc { } internal struct aoi { } internal struct aoj { }
    internal struct aok { } internal struct aon { } internal struct aoo { } internal struct aop { } internal struct aot { } internal struct apa { }
    internal struct apb { } internal struct apc { } internal struct apd { } internal struct ape { } internal struct apg { } internal struct api { }
    internal struct apj { } internal struct apl { } internal struct apn { } internal struct app { } internal struct apq { } internal struct asc { }
    internal struct asg { } internal struct ash { } internal struct asr { } internal struct atr { } internal struct awm { } internal struct awr { }
    internal struct awv { } internal struct aww { } internal struct awx { } internal struct axc { } internal struct axd { } internal struct axe { }
    internal struct axg { } internal struct axi { } internal struct axx { } internal struct iw { } internal struct pt { }
    namespace filesystem { internal struct path { } }
    namespace ez.__l2 { internal struct iu { } }
}

namespace Concurrency
{
    /// <summary>
    /// The cancellation types here have no state and no members. In the Parallel Patterns Library,
    /// a cancellation_token_source can cancel and its tokens report that cancellation. Its
    /// invalid_operation and task_canceled exceptions also carry a message, which these empty
    /// structs lack.
    /// </summary>
    internal struct cancellation_token { } internal struct cancellation_token_registration { } internal struct cancellation_token_source { }
    internal struct invalid_operation { } internal struct task_canceled { } internal struct scheduler_ptr { } internal struct task_continuation_context { }
    internal struct ajj { } internal struct ajk { } internal struct ajl { } internal struct ajm { }
    namespace av.__l2 { internal struct aiv { } }
    namespace details
    {
        internal struct _CancellationTokenRegistration { } internal struct _CancellationTokenState { } internal struct _ContextCallback { } internal struct _RefCounter { }
        namespace bb.__l34 { internal struct ChoreLink { } }
        namespace be.__l5 { internal struct PendingLink { } }
        namespace bf.__l2 { internal struct FrameHeader { } }
        namespace bg.__l2 { internal struct BlockHeader { } }
        namespace bh.__l2 { internal struct TokenSlot { } }
        namespace bj.__l5 { internal struct RecordSlot { } }
    }
}

namespace elletor.rr
{
    internal enum RegisterChangeType : int { Unknown = -1, ValueChanged = 0, KeyRemoved = 1 }
}
namespace elletor.rr.rrcdll { internal struct RrcDll { } }
namespace elletor.rr.client { }
namespace elletor.rr.config { internal struct IConfigManager { } }
namespace elletor.devcom.dccdll { internal struct DccDll { } }
namespace elletor.devcom.client
{
    internal struct IDevComClient { } internal struct IDeviceManager { } internal struct ProtocolSubData { }
    /// <summary>A device event as the devcom client reports it.</summary>
    internal unsafe struct SvcDeviceEventData { public int eventType; public int hwClass; public sbyte* serialNumber; }
}
namespace elletor.devcom.client.dc
{
    /// <summary>A device node as the devcom client lists it; children points at childCount nodes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 248)]
    internal unsafe struct DeviceDesc
    {
        public int type, pos;
        public sbyte* sn, productName, manufacturer, dip, address, deviceClass;
        public uint devInst;
        public ushort vid, pid, rev;
        public int usbSpeed;
        public bool isInstalled;
        public DeviceDesc* children;
        public int childCount;
    }
    internal struct ImuData { public uint timeFw; public long timeOs; public uint seqNum; public uint delayUs; public float x, y, z, w; }
}
// The vendor's IPC helpers; ImplSystem names their namespace and uses nothing from it.
namespace Elletor.Utils.Ipc { }
