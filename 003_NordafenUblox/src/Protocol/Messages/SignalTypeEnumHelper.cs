/*
 * Tells whether a signal type is in a fixed set of primary signals, and any value not listed
 * returns false. The list is rebuilt on every call and searched linearly.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.Ublox.Protocol.Messages
{
    public static class SignalTypeEnumHelper
    {
        public static bool IsPrimarySignal(this SignalType type) => new List<SignalType> {
            SignalType.GpsL1CA2,
            SignalType.SBASL1CA2,
            SignalType.GalileoE1B2,
            SignalType.GalileoE1C2,
            SignalType.BeiDouB1C,
            SignalType.BeiDouB1D12,
            SignalType.BeiDouB1D22,
            SignalType.QZSSL1CA2,
            SignalType.QZSSL1S,
            SignalType.GLONASSL1OF2,
            SignalType.NavICL5A
        }.Contains(type);
    }
}
