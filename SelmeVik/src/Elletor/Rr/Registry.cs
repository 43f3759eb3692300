/*
 * Wraps a native registry pointer: Get, Set, Remove, ListValues and ListKeys cast the source to
 * int and pass it, with the key, to Module1. A subscription builds a TranslateLayer delegate over
 * Translate and gives its function pointer to Module1.RegistrySubscribe. It then stores the
 * subscriber and the delegate under the returned id. Native code later calls Translate with that
 * id, which finds the subscriber and hands it the key and value as managed strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using std;
using vc.cppcli.attributes.d;
using vc.cppcli.attributes.j;
using elletor.rr.client;
using Elletor.Rr;

namespace Elletor.Rr
{
    internal class Registry : SelmeVik.IRegistry
    {
        /// <summary>
        /// Native callback shape: an action code, two null-terminated byte strings and the id that
        /// RegistrySubscribe returned, which Translate uses to find the subscriber.
        /// </summary>
        private unsafe delegate void TranslateLayer(int action, sbyte* key, sbyte* val, ulong subscriberId);

        private unsafe IRegistryClone* instance = (IRegistryClone*)(IntPtr)0;

        private TranslateLayer translateLayer;
        private unsafe NativeInstances* otherInstances = null;

        /// <summary>
        /// Both dictionaries are keyed by the native subscription id, so a subscriber and the
        /// delegate serving it are added and removed together.
        /// </summary>
        private Dictionary<ulong, SelmeVik.IRegisterChangedSubscriber> registeredSubscribers;
        Dictionary<ulong, TranslateLayer> layers;

        public unsafe Registry(IRegistryClone* instance) : base()
        {
            this.instance = instance;

            registeredSubscribers = new Dictionary<ulong, SelmeVik.IRegisterChangedSubscriber>(2);
            layers = new Dictionary<ulong, TranslateLayer>(2);

            NativeInstances* otherInstances;
            NativeInstances* allocated = (NativeInstances*)Module1.AllocateNew(24ul);
            // ConstructNativeInstances runs only on a non-null allocation; otherwise
            // otherInstances is left null.
            if (allocated != null)
            {
                otherInstances = Module1.ConstructNativeInstances(allocated);
            }
            else
            {
                otherInstances = (NativeInstances*)(IntPtr)0;
            }
            this.otherInstances = otherInstances;
        }

        private unsafe void Translate(int action, sbyte* key, sbyte* val, ulong subscriberId)
        {
            SelmeVik.IRegisterChangedSubscriber registeredSubscriber = null;
            registeredSubscriber = null;
            // registeredSubscriber stays null when no subscriber is stored under subscriberId.
            registeredSubscribers.TryGetValue(subscriberId, out registeredSubscriber);

            // Action values other than Removed and Changed match no case and reach no subscriber.
            switch ((Elletor.Rr.RegistryChange)action)
            {
                case Elletor.Rr.RegistryChange.Removed:
                    {
                        var str = new string(key);
                        registeredSubscriber.KeyRemoved(str);
                    }
                    break;
                case Elletor.Rr.RegistryChange.Changed:
                    {
                        var valStr = new string(val);
                        var keyStr = new string(key);
                        registeredSubscriber.ValueChanged(keyStr, valStr);
                    }
                    break;
            }
            // Keeps this Registry reachable until the callback has finished with its dictionaries.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// The translate layer is kept per subscription so the function pointer handed to native
        /// code stays valid until the subscription ends.
        /// </summary>
        public unsafe Tuple<ulong, string> SubscribeRegisterChanged(SelmeVik.RegistrySource registrySource, string key, SelmeVik.IRegisterChangedSubscriber subscriber, bool clone)
        {
            TranslateLayer layer = new TranslateLayer(this.Translate);
            string value;
            ulong subId = Module1.RegistrySubscribe(instance, (int)registrySource, key, System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(layer), clone, out value);
            // Indexer assignment overwrites an entry already stored under the same id rather than
            // throwing.
            registeredSubscribers[subId] = subscriber;
            layers[subId] = layer;
            return new Tuple<ulong, string>(subId, value);
        }

        public unsafe void UnsubscribeRegisterChanged(ulong subId)
        {
            // The native unsubscribe runs before the delegate leaves layers, so the pointer native
            // code holds stays backed by a live delegate until the subscription is gone.
            Module1.RegistryUnsubscribe(instance, subId);
            registeredSubscribers.Remove(subId);
            layers.Remove(subId);
        }

        public unsafe string Get(SelmeVik.RegistrySource source, string key)
        {
            return Module1.RegistryGet(instance, (int)source, key);
        }

        public unsafe void Set(SelmeVik.RegistrySource source, string key, string value)
        {
            Module1.RegistrySet(instance, (int)source, key, value);
        }

        public unsafe void Remove(SelmeVik.RegistrySource source, string key)
        {
            Module1.RegistryRemove(instance, (int)source, key);
        }

        public unsafe string ListValues(SelmeVik.RegistrySource source, string key)
        {
            return Module1.RegistryListValues(instance, (int)source, key);
        }

        public unsafe List<string> ListKeys(SelmeVik.RegistrySource source, string key)
        {
            return Module1.RegistryListKeys(instance, (int)source, key);
        }
    }
}
