/*
 * Declares a configuration store keyed by strings. Values are read and written as strings or
 * string lists, and single properties are read through ConfigProperty. SubscribeConfigChanged
 * takes a ConfigChangedCb and returns a tuple whose ulong is the type UnsubscribeConfigChanged
 * takes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elletor.Rr;
using Elletor.Rr.Client;

namespace SelmeVik.Config
{
    public enum ConfigProperty
    {
        Value,
        Default,
        Max,
        Min,
        Type,
        /// <summary>
        /// Minimum and Maximum are aliases, so ConfigProperty.Minimum == ConfigProperty.Min, and a
        /// switch cannot list both as separate cases.
        /// </summary>
        Minimum = Min,
        Maximum = Max,
    }


    public delegate void ConfigChangedCb(RegisterChangeType registerChangeType, string key, string value);


    public interface IConfigManager
    {
        Tuple<ulong, string> SubscribeConfigChanged(string key, ConfigChangedCb changeCbFn, [MarshalAs(UnmanagedType.U1)] bool bRelative);


        void UnsubscribeConfigChanged(ulong subId);


        string Get(string key);


        string GetProperty(string key, ConfigProperty configProperty);


        List<string> GetArray(string key);


        void Set(string key, string value);


        void SetArray(string key, List<string> arr);
    }
}
