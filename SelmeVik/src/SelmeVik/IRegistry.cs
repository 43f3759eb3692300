/*
 * Declares registry access in which each read, write, removal and listing call names a
 * RegistrySource and a string key. Changes go to an IRegisterChangedSubscriber, and subscribing
 * returns a tuple whose ulong is the type UnsubscribeRegisterChanged takes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik
{
    public enum RegistrySource
    {
        ConfigMaster,
        Runtime,
        /// <summary>
        /// Elletor is an alias of ConfigMaster (0), so both select the same source.
        /// </summary>
        Elletor = ConfigMaster,
    }

    public interface IRegistry
    {
        Tuple<ulong, string> SubscribeRegisterChanged(RegistrySource registrySource, string key, IRegisterChangedSubscriber subscriber, [MarshalAs(UnmanagedType.U1)] bool clone);


        void UnsubscribeRegisterChanged(ulong subId);


        string Get(RegistrySource source, string key);


        void Set(RegistrySource source, string key, string value);


        void Remove(RegistrySource source, string key);


        string ListValues(RegistrySource source, string key);


        List<string> ListKeys(RegistrySource source, string key);
    }
}
