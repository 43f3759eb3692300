// Stand-in for the vendor's runtime service as SelmeVik reaches it through the registry client library (rrc):
// its registry, one in-memory store per source with change subscriptions, and its config master, which keeps
// each config key's value in the ConfigMaster registry under "<key>/$value" and knows the type, default,
// minimum and maximum of the keys the tool reads (the schema below is data of this stand-in).
// Change notifications carry the source's root before the key ("/configMaster...", "/runtime...").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace elletor.rr.client
{
    internal static class RegistryService
    {
        private sealed class Subscription
        {
            public int source;
            public string prefix;
            public Action<ulong, int, string, string> notify;
        }

        private static readonly object sync = new object();
        private static readonly Dictionary<string, string>[] values = { new Dictionary<string, string>(), new Dictionary<string, string>() };
        private static readonly Dictionary<ulong, Subscription> subscriptions = new Dictionary<ulong, Subscription>();
        private static ulong lastId;
        internal static readonly string[] roots = { "/configMaster", "/runtime" };

        /// <summary>
        /// An empty prefix covers every key of the source. notify gets (id, action, key, value),
        /// action 0 for a changed value and 1 for a removed key.
        /// </summary>
        internal static ulong Subscribe(int source, string prefix, Action<ulong, int, string, string> notify)
        {
            lock (sync)
            {
                subscriptions[++lastId] = new Subscription { source = source, prefix = prefix ?? "", notify = notify };
                return lastId;
            }
        }

        internal static void Unsubscribe(ulong id)
        {
            lock (sync)
            {
                subscriptions.Remove(id);
            }
        }

        internal static string Get(int source, string key)
        {
            lock (sync)
            {
                string value;
                return values[source].TryGetValue(key, out value) ? value : null;
            }
        }

        internal static void Set(int source, string key, string value)
        {
            lock (sync)
            {
                values[source][key] = value;
            }
            Notify(source, 0, key, value);
        }

        internal static void Remove(int source, string key)
        {
            bool removed;
            lock (sync)
            {
                removed = values[source].Remove(key);
            }
            if (removed)
            {
                Notify(source, 1, key, "");
            }
        }

        /// <summary>
        /// The names of the keys one level below key.
        /// </summary>
        internal static List<string> ListKeys(int source, string key)
        {
            lock (sync)
            {
                return values[source].Keys.Where(k => k.StartsWith(key + "/", StringComparison.Ordinal))
                    .Select(k => k.Substring(key.Length + 1).Split('/')[0]).Distinct().ToList();
            }
        }

        /// <summary>
        /// Every value below key as one JSON object, named by the rest of its key.
        /// </summary>
        internal static string ListValues(int source, string key)
        {
            lock (sync)
            {
                return JsonSerializer.Serialize(values[source].Where(p => p.Key.StartsWith(key + "/", StringComparison.Ordinal))
                    .ToDictionary(p => p.Key.Substring(key.Length + 1), p => p.Value));
            }
        }

        private static void Notify(int source, int action, string key, string value)
        {
            KeyValuePair<ulong, Subscription>[] targets;
            lock (sync)
            {
                targets = subscriptions.Where(s => s.Value.source == source && key.StartsWith(s.Value.prefix, StringComparison.Ordinal)).ToArray();
            }
            foreach (KeyValuePair<ulong, Subscription> target in targets)
            {
                target.Value.notify(target.Key, action, key, value);
            }
        }

        /// <summary>
        /// Hands key and value to a native callback as UTF-8 strings that live for the call.
        /// </summary>
        internal static unsafe void CallNative(string key, string value, Action<IntPtr, IntPtr> call)
        {
            IntPtr nativeKey = Marshal.StringToCoTaskMemUTF8(key);
            IntPtr nativeValue = Marshal.StringToCoTaskMemUTF8(value);
            try
            {
                call(nativeKey, nativeValue);
            }
            finally
            {
                Marshal.FreeCoTaskMem(nativeKey);
                Marshal.FreeCoTaskMem(nativeValue);
            }
        }
    }

    internal static class ConfigMaster
    {
        internal const string ValueSuffix = "/$value";

        /// <summary>
        /// Columns per ConfigProperty (Value, Default, Max, Min, Type) in the schema rows "key type default min max".
        /// </summary>
        private static readonly int[] columns = { -1, 2, 4, 3, 1 };

        /// <summary>
        /// "-" marks a property the key does not have, "" an empty string.
        /// </summary>
        private const string Schema = @"
/Debug/initGfxHotfix boolean false - -
/Tracking/calibrateToGround boolean false - -
/Tracking/current integer -1 -1 127
/Tracking/localAddress string """" - -
/Tracking/originOffset/x number 0 -10 10
/Tracking/originOffset/y number 0 -10 10
/Tracking/originOffset/z number 0 -10 10
/Tracking/originOffset/yaw number 0 -180 180
/Tracking/DTrack/axes integer 0 0 1
/Tracking/DTrack/id integer 1 0 255
/Tracking/DTrack/port integer 5000 1 65535
/Tracking/DTrack/merge boolean false - -
/Tracking/Vicon/address string """" - -
/Tracking/Vicon/bodyName string """" - -
/Tracking/Vicon/merge boolean false - -
/Tracking/OptiTrack/id integer 1 0 255
/Tracking/OptiTrack/address string """" - -
/Tracking/OptiTrack/merge boolean false - -
/Tracking/OptiTrack/cast boolean false - -
/Tracking/Lighthouse/merge boolean false - -
/Tracking/Lighthouse/openVrLegacyInput boolean false - -
/Tracking/Lighthouse/MotionCancellation/enabled boolean false - -
/Tracking/Lighthouse/MotionCancellation/mocaTrackerSerial string """" - -
/Tracking/Polhemus/merge boolean false - -
/Tracking/Polhemus/TrackerOffset/x number 0 -10 10
/Tracking/Polhemus/TrackerOffset/y number 0 -10 10
/Tracking/Polhemus/TrackerOffset/z number 0 -10 10
/Tracking/Polhemus/TrackerOffset/r_deg_x number 0 -180 180
/Tracking/Polhemus/TrackerOffset/r_deg_y number 0 -180 180
/Tracking/Polhemus/TrackerOffset/r_deg_z number 0 -180 180
/Rendering/contrast number 1 0 2
/Rendering/gamma number 1 0.1 3
/Rendering/brightness number 0 -1 1
/Rendering/colorCorrection boolean true - -
/Rendering/renderQuality number 1 0.1 2
/Rendering/profile integer 0 0 1
/Rendering/vfovDeg integer 90 40 120
/Rendering/hfovSmallDeg integer 90 40 120
/Rendering/hfovBigDeg integer 110 40 180
/Rendering/eyeReliefOffset number 0 -0.05 0.05
/Rendering/lensesCloserToCenterOffset number 0 -0.05 0.05
/Rendering/lensesCloserToCenterLimit number 0 0 0.05
/Rendering/cantedRendering boolean false - -
/Rendering/FovRendering/renderQuality number 1 0.1 2
/Rendering/FovRendering/verticalSize number 0.5 0.1 1
/Rendering/FovRendering/horizontalSize number 0.5 0.1 1
/Rendering/upscaling/algorithm integer 0 0 3
/Rendering/upscaling/quality integer 0 0 3
/Rendering/upscaling/sharpness number 0.5 0 1
/Rendering/virtualDesktop/rounding number 0 0 1
/Rendering/virtualDesktop/alpha number 1 0 1
/Rendering/virtualDesktop/pixelsPerMeter integer 1000 100 5000
/Rendering/virtualDesktop/singleDesktop boolean false - -
/VrView/eyes integer 0 0 2
/VrView/resolutionScale integer 2 1 4
/VrView/overlays integer 65535 0 65535
/VrView/warping boolean true - -
/VrView/alwaysOnTop boolean false - -
/VrView/autoOpen boolean false - -
/VrView/capturePath string """" - -
/VrView/capturePathVideo string """" - -
/Eyes/autostartEyeTracking boolean false - -
/Eyes/advancedEyeTracking boolean false - -
/Eyes/Heatmap/type integer 0 0 1
/Eyes/Heatmap/resolution integer 64 8 512
/Eyes/Heatmap/opacity number 0.5 0 1
/Eyes/Ipd/leftPd number 0.032 0.025 0.04
/Eyes/Ipd/rightPd number 0.032 0.025 0.04
/Eyes/Ipd/selectedAutoIpdCamera integer 0 0 2
/Hands/Mode integer 0 0 1
/HwButton/click array [0,0,0,0] - -
/HwButton/execPath array ["""","""","""",""""] - -
/HwButton/shortkeys array ["""","""","""",""""] - -
/OpenVrDriver/pdDenominator integer 10 1 10
/OpenVrDriver/displayIpdChanges boolean true - -
/Mr/autostart boolean false - -
/Mr/cameraProfileId integer 0 0 255
/Mr/overlayMode integer 0 0 2
/Mr/adjustment/physicalVirtualMix number 0.5 0 1
/Mr/adjustment/latencyOffset integer 0 -100 100
/Mr/exposure/shutterSpeed number 10 0.1 100
/Mr/exposure/gain number 1 1 16
/Mr/exposure/gamma number 1 0.1 3
/Mr/exposure/contrast number 1 0 2
/Mr/exposure/autoExposure/enabled boolean true - -
/Mr/exposure/autoExposure/evCompensation number 0 -5 5
/Mr/exposure/autoExposure/speed number 1 0.1 10
/Mr/exposure/upscaling/algorithm integer 0 0 4
/Mr/exposure/upscaling/sharpness number 0.5 0 1
/Mr/exposure/whiteBalance/wbProfile integer 0 0 5
/Mr/exposure/whiteBalance/wbCustomTemperature integer 5000 2000 10000
/Mr/chromaKey/type integer 0 0 2
/Mr/chromaKey/color/h number 120 0 360
/Mr/chromaKey/color/s number 0.5 0 1
/Mr/chromaKey/color/v number 0.5 0 1
/Mr/chromaKey/hueTolerance number 0.1 0 1
/Mr/chromaKey/saturationTolerance number 0.1 0 1
/Mr/chromaKey/valueTolerance number 0.1 0 1
/Mr/chromaKey/mesh/file string """" - -
/Mr/chromaKey/mesh/reproject boolean false - -
/Mr/chromaKey/mesh/tracking/enabled boolean false - -
/Mr/chromaKey/mesh/tracking/trackerSerialNumber string """" - -
/Mr/chromaKey/mesh/translateX number 0 -10 10
/Mr/chromaKey/mesh/translateY number 0 -10 10
/Mr/chromaKey/mesh/translateZ number 0 -10 10
/Mr/chromaKey/mesh/rotateX number 0 -180 180
/Mr/chromaKey/mesh/rotateY number 0 -180 180
/Mr/chromaKey/mesh/rotateZ number 0 -180 180
/Mr/chromaKey/mesh/scaleX number 1 0.01 100
/Mr/chromaKey/mesh/scaleY number 1 0.01 100
/Mr/chromaKey/mesh/scaleZ number 1 0.01 100
/Mr/chromaKey/mesh/fill/enabled boolean false - -
/Mr/chromaKey/mesh/fill/color/r number 0 0 1
/Mr/chromaKey/mesh/fill/color/g number 0 0 1
/Mr/chromaKey/mesh/fill/color/b number 0 0 1
/Mr/cinemaMode/attached boolean false - -
/Mr/cinemaMode/stereoscopic boolean false - -
/Mr/cinemaMode/horizontalRotation number 0 -180 180
/Mr/cinemaMode/verticalRotation number 0 -90 90
/Mr/cinemaMode/distance number 2 0.5 10
";

        private static readonly Dictionary<string, string[]> schema = Schema.Split('\n', StringSplitOptions.RemoveEmptyEntries)
            .Select(row => row.Trim().Split(' ').Select(cell => cell == "-" ? null : cell == "\"\"" ? "" : cell).ToArray())
            .ToDictionary(row => row[0]);

        /// <summary>
        /// A key's value is the one set last, else its default.
        /// </summary>
        internal static string Get(string key, int property)
        {
            string[] row;
            schema.TryGetValue(key, out row);
            if (property == 0)
            {
                return RegistryService.Get(0, key + ValueSuffix) ?? row?[columns[1]];
            }
            return row?[columns[property]];
        }
    }
}

internal unsafe partial class Module1
{
    internal static elletor.rr.rrcdll.RrcDll* LoadRrcDll() => (elletor.rr.rrcdll.RrcDll*)NativeMemory.AllocZeroed(1);

    /// <summary>
    /// The interfaces the two libraries hand out, in one block that DeleteInstances frees.
    /// </summary>
    internal static Instances* CreateInstances(elletor.rr.rrcdll.RrcDll* rrc, elletor.devcom.dccdll.DccDll* dcc)
    {
        Instances* created = (Instances*)NativeMemory.AllocZeroed((nuint)sizeof(Instances));
        created->registry = (IRegistryClone*)rrc;
        created->configManager = (elletor.rr.config.IConfigManager*)rrc;
        created->client = (elletor.devcom.client.IDevComClient*)dcc;
        return created;
    }

    internal static void DeleteInstances(Instances* instances, uint flags)
    {
        if ((flags & 1u) != 0u)
        {
            NativeMemory.Free(instances);
        }
    }

    /// <summary>
    /// callback is the native form of (action, key, value, subscriberId); value is the key's current value.
    /// </summary>
    internal static ulong RegistrySubscribe(IRegistryClone* registry, int source, string key, IntPtr callback, bool clone, out string value)
    {
        value = elletor.rr.client.RegistryService.Get(source, key) ?? "";
        return elletor.rr.client.RegistryService.Subscribe(source, key, (id, action, changedKey, changedValue) =>
            elletor.rr.client.RegistryService.CallNative(elletor.rr.client.RegistryService.roots[source] + changedKey, changedValue,
                (k, v) => ((delegate* unmanaged<int, sbyte*, sbyte*, ulong, void>)callback)(action, (sbyte*)k, (sbyte*)v, id)));
    }

    internal static void RegistryUnsubscribe(IRegistryClone* registry, ulong subId) => elletor.rr.client.RegistryService.Unsubscribe(subId);
    internal static string RegistryGet(IRegistryClone* registry, int source, string key) => elletor.rr.client.RegistryService.Get(source, key);
    internal static void RegistrySet(IRegistryClone* registry, int source, string key, string value) => elletor.rr.client.RegistryService.Set(source, key, value);
    internal static void RegistryRemove(IRegistryClone* registry, int source, string key) => elletor.rr.client.RegistryService.Remove(source, key);
    internal static string RegistryListValues(IRegistryClone* registry, int source, string key) => elletor.rr.client.RegistryService.ListValues(source, key);
    internal static List<string> RegistryListKeys(IRegistryClone* registry, int source, string key) => elletor.rr.client.RegistryService.ListKeys(source, key);

    /// <summary>
    /// callback is the native form of (change type, config key, value); with relative the key is
    /// given below the subscribed one.
    /// </summary>
    internal static ulong ConfigSubscribe(elletor.rr.config.IConfigManager* config, string key, IntPtr callback, bool relative, out string value)
    {
        value = elletor.rr.client.ConfigMaster.Get(key, 0);
        return elletor.rr.client.RegistryService.Subscribe(0, key, (id, action, changedKey, changedValue) =>
        {
            if (changedKey.EndsWith(elletor.rr.client.ConfigMaster.ValueSuffix, StringComparison.Ordinal))
            {
                string configKey = changedKey.Substring(0, changedKey.Length - elletor.rr.client.ConfigMaster.ValueSuffix.Length);
                elletor.rr.client.RegistryService.CallNative(relative ? configKey.Substring(key.Length) : configKey, changedValue,
                    (k, v) => ((delegate* unmanaged<elletor.rr.RegisterChangeType, sbyte*, sbyte*, void>)callback)((elletor.rr.RegisterChangeType)action, (sbyte*)k, (sbyte*)v));
            }
        });
    }

    internal static void ConfigUnsubscribe(elletor.rr.config.IConfigManager* config, ulong subId) => elletor.rr.client.RegistryService.Unsubscribe(subId);
    internal static string ConfigGet(elletor.rr.config.IConfigManager* config, string key, int property) => elletor.rr.client.ConfigMaster.Get(key, property);

    internal static void ConfigSet(elletor.rr.config.IConfigManager* config, string key, string value)
        => elletor.rr.client.RegistryService.Set(0, key + elletor.rr.client.ConfigMaster.ValueSuffix, value);

    /// <summary>
    /// Array values are JSON arrays; their elements go in and out as JSON text.
    /// </summary>
    internal static List<string> ConfigGetArray(elletor.rr.config.IConfigManager* config, string key)
        => JsonDocument.Parse(elletor.rr.client.ConfigMaster.Get(key, 0) ?? "[]").RootElement.EnumerateArray().Select(e => e.GetRawText()).ToList();

    internal static void ConfigSetArray(elletor.rr.config.IConfigManager* config, string key, List<string> arr) => ConfigSet(config, key, "[" + string.Join(",", arr) + "]");
}
