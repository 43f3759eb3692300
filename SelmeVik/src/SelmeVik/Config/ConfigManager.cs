/*
 * Wraps a native config manager pointer. Get and GetProperty share Module1.ConfigGet, with Get
 * fixing the property to ConfigProperty.Value, and the array and set calls pass their arguments
 * straight through. A subscription stores the managed callback and a converter delegate whose
 * function pointer goes to Module1.ConfigSubscribe. Native code calls the converter, which turns
 * the change type and byte strings into managed values and forwards them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using elletor.rr.config;

namespace SelmeVik.Config
{
    internal class ConfigManager : SelmeVik.Config.IConfigManager
    {
        private ConfigChangedCb configChangedCb_out = null;

        unsafe delegate void ConfigTranslateCb(elletor.rr.RegisterChangeType changeType, sbyte* key, sbyte* value);
        /// <summary>
        /// Holding the converter in a field keeps the delegate reachable while native code holds
        /// the function pointer made from it.
        /// </summary>
        private ConfigTranslateCb configChangedCb_cnv = null;

        private unsafe elletor.rr.config.IConfigManager* instance = (elletor.rr.config.IConfigManager*)(IntPtr)0;

        public unsafe ConfigManager(elletor.rr.config.IConfigManager* instance)
            : base()
        {
            this.instance = instance;
        }

        private unsafe void ConfigChangedTranslate(elletor.rr.RegisterChangeType changeType, sbyte* key, sbyte* value)
        {
            // Without a stored callback the converter builds nothing and only keeps this object
            // alive.
            if (this.configChangedCb_out != null)
            {
                // Translate change type from the native to the managed enum
                Elletor.Rr.RegisterChangeType change = (Elletor.Rr.RegisterChangeType)changeType;

                string valueStr = new string(value);
                string keyStr = new string(key);
                this.configChangedCb_out(change, keyStr, valueStr);
            }
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// One managed callback is kept; a later subscription replaces it.
        /// </summary>
        public unsafe Tuple<ulong, string> SubscribeConfigChanged(string key, ConfigChangedCb changeCbFn, bool bRelative)
        {
            this.configChangedCb_out = changeCbFn;
            this.configChangedCb_cnv = new ConfigTranslateCb(this.ConfigChangedTranslate);
            string value;
            // bRelative is passed through unchanged; the tuple returns the subscription id
            // together with the value string that ConfigSubscribe gave back.
            ulong subId = Module1.ConfigSubscribe(instance, key, System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(configChangedCb_cnv), bRelative, out value);
            return new Tuple<ulong, string>(subId, value);
        }

        public unsafe void UnsubscribeConfigChanged(ulong subId)
        {
            Module1.ConfigUnsubscribe(instance, subId);
        }

        public unsafe string Get(string key)
        {
            // Same call as GetProperty(key, ConfigProperty.Value).
            return Module1.ConfigGet(instance, key, (int)ConfigProperty.Value);
        }

        public unsafe string GetProperty(string key, ConfigProperty configProperty)
        {
            return Module1.ConfigGet(instance, key, (int)configProperty);
        }

        public unsafe System.Collections.Generic.List<string> GetArray(string key)
        {
            return Module1.ConfigGetArray(instance, key);
        }

        public unsafe void Set(string key, string value)
        {
            Module1.ConfigSet(instance, key, value);
        }

        public unsafe void SetArray(string key, System.Collections.Generic.List<string> arr)
        {
            Module1.ConfigSetArray(instance, key, arr);
        }
    }
}
