/*
 * Outgoing beacon message carrying a counter, the current time, an interval, an age limit in
 * minutes and a per-radio acknowledgement list. Ack calls collect radios and action ids before
 * FormatPayload writes them. ParsePayload reports failure, so this message is only formatted,
 * never read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.SpriteLib.Protocol
{
    public class AccessBeacon : SpriteMessage
    {
        public byte BeaconCounter { get; private set; }
        public DateTime Now { get; private set; }
        public int IntervalSeconds { get; private set; }
        public int AgeLimitMinutes { get; private set; }
        private byte _flags;

        /// <summary>
        /// Maps a radio id to its acknowledged action ids; an empty list marks a radio acknowledged
        /// with no actions.
        /// </summary>
        private Dictionary<int, List<uint>> _acks = new Dictionary<int, List<uint>>();

        public AccessBeacon(uint transId, byte beaconCounter, DateTime now, int intervalSeconds, int ageLimitMinutes) :
            base(SprMsgType.ACCESS_BEACON, transId, false, false)
        {
            BeaconCounter = beaconCounter;
            Now = now;
            IntervalSeconds = intervalSeconds;
            AgeLimitMinutes = ageLimitMinutes;
        }

        /// <summary>
        /// Registers the radio without adding an action, and keeps any list it already has.
        /// </summary>
        public void Ack(int radioID)
        {
            if(!_acks.ContainsKey(radioID))
                _acks[radioID] = new List<uint>();
        }
        /// <summary>
        /// Appends the action even if it is already present, so a duplicate is written twice.
        /// </summary>
        public void Ack(int radioID, uint actionID)
        {
            if(!_acks.ContainsKey(radioID))
                _acks[radioID] = new List<uint>();
            _acks[radioID].Add(actionID);
        }

        public override String Description()
        {
            return String.Format("Server Ack | Counter = {0} | Acked Radios = {1}",
                BeaconCounter,
                String.Join(", ", (from x in _acks select String.Format("M{0} ({1})", x.Key, x.Value.Count)).ToArray()));
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            return false;
        }

        /// <summary>
        /// Writes the counter, timestamp, interval, flags and age limit, then the radio count, and
        /// for each radio its id, action count and action ids. Counts are cast to byte. Any
        /// exception from a writer returns false and leaves ix_p unchanged.
        /// </summary>
        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            int ix = (int)ix_p;

            try
            {
                SpriteFormat.U8(BeaconCounter, buf, ref ix);
                SpriteFormat.U32(Conversions.ToTimestamp(Now), buf, ref ix);
                SpriteFormat.uintvar((uint)IntervalSeconds, buf, ref ix);
                SpriteFormat.U8(_flags, buf, ref ix);
                SpriteFormat.uintvar((uint)AgeLimitMinutes, buf, ref ix);
                SpriteFormat.U8((byte)_acks.Count, buf, ref ix);
                foreach(var kvp in _acks)
                {
                    SpriteFormat.uintvar((uint)kvp.Key, buf, ref ix);
                    SpriteFormat.U8((byte)kvp.Value.Count, buf, ref ix);
                    foreach(uint actionId in kvp.Value)
                        SpriteFormat.uintvar(actionId, buf, ref ix);
                }
            }
            catch
            {
                return false;
            }

            ix_p = (uint)ix;
            return true;
        }
    }
}
