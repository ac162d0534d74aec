using System;
using System.Collections.Generic;
using System.Linq;

using Nordafen.Common.Utility;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Communications;

namespace Nordafen.SpriteLib.Protocol
{
    /// <summary>
    /// Status message that the node sends upstream that informs the upstream what the node sees
    /// around it In terms of TARs and battery. It provides both a real time snapshot and a
    /// buffer of historical data both TMA and BAT that the node wants share with the world (or more
    /// likely OSQ who's log files will be feeding the other fancier back-end.
    /// </summary>
    public class AccessUpdate : SpriteMessage
    {
        /// <summary>
        /// Bit field carried as the first payload byte: 0x01 AC good, 0x02 battery failed, 0x04
        /// battery level good, 0x80 door opened. Other bits are kept in Flags but have no accessor.
        /// </summary>
        private byte _stateFlags;

        /// <summary>
        /// Battery level (ADC value read from sensor - 12bit).
        /// </summary>
        public uint BatteryLevel { get; private set; }
        /// <summary>
        /// Snapshot time.
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// Is AC power good?
        /// </summary>
        public bool ACGood { get { return (_stateFlags & 0x01) > 0; } }
        /// <summary>
        /// Is the battery failed?
        /// </summary>
        public bool BatteryFailed { get { return (_stateFlags & 0x02) > 0; } }
        /// <summary>
        /// Is the battery level good?
        /// </summary>
        public bool BatteryLevelGood { get { return (_stateFlags & 0x04) > 0; } }
        /// <summary>
        /// Is the door opened?
        /// </summary>
        public bool DoorOpened { get { return (_stateFlags & 0x80) > 0; } }
        /// <summary>
        /// All actions received.
        /// </summary>
        public IEnumerable<Action> Actions { get { return _actions; } }
        /// <summary>
        /// All tags received.
        /// </summary>
        public IEnumerable<Tag> Tags { get { return _tags; } }
        /// <summary>
        /// Gets the raw flag value.
        /// </summary>
        public byte Flags { get { return _stateFlags; } }

        /// <summary>
        /// Filled by ParsePayload or by AddTag/AddAction; never cleared, so parsing twice into one
        /// instance would append to what is already there.
        /// </summary>
        private List<Action> _actions = new List<Action>();
        private List<Tag> _tags = new List<Tag>();

        /// <summary>
        /// Used by the receive path; the base constructor reads the header and calls ParsePayload,
        /// advancing ix_p past the whole message.
        /// </summary>
        internal AccessUpdate(byte[] buf, uint max_len, ref uint ix_p) 
            : base(buf, max_len, ref ix_p)
        {
        }

        public override string Description()
        {
            // Only counts and IDs are shown; times, RSSI and battery values are left out of the
            // log line.
            string result = string.Format("Node Update | {0} Actions | {1} Tags", _actions.Count, _tags.Count);

            if (_actions.Count > 0)
            {
                // Actions are named with the AccessRequest action table, so 0 shows as "Close", 1
                // as "Open" and anything else as its number, e.g. "Open from M12".
                result += " | Actions: " + 
                    string.Join(", ",
                    _actions.Select(x => string.Format("{0} from M{1}",
                        AccessRequest.GetActionName(x.ActionType), x.RadioID)).ToArray());
            }

            if (_tags.Count > 0)
            {
                result += " | Tags: " +
                    string.Join(", ",
                    _tags.Select(x => x.TagID.ToString()).ToArray());
            }

            return result;
        }

        /// <summary>
        /// Constructs a new message using the specified data.
        /// </summary>
        public AccessUpdate(DateTime time, uint batteryLevel, bool open, bool acGood,
            bool batteryFailed, bool batteryLevelGood)
            : base(SprMsgType.ACCESS_UPDATE, 1, true, false)
        {
            this.Time = time;
            this.BatteryLevel = batteryLevel;
            // Flags start at zero, so each false argument leaves its bit clear.
            _stateFlags = 0;

            if (open)
            {
                _stateFlags |= 0x80;
            }
            if (acGood)
            {
                _stateFlags |= 0x01;
            }
            if (batteryFailed)
            {
                _stateFlags |= 0x02;
            }
            if (batteryLevelGood)
            {
                _stateFlags |= 0x04;
            }
        }

        /// <summary>
        /// Transmissions is stored as given here, while the parser multiplies the wire byte by
        /// TransmissionsScale; callers should pass the already scaled count to match parsed tags.
        /// </summary>
        public void AddTag(uint tagID, DateTime time, byte rssi, int transmissions)
        {
            _tags.Add(new Tag
            {
                TagID = tagID,
                Time = time,
                RSSI = rssi,
                Transmissions = transmissions
            });
        }

        public void AddAction(uint actionID, byte actionType, DateTime time, int radioID)
        {
            _actions.Add(new Action
            {
                ActionID = actionID,
                ActionType = actionType,
                Time = time,
                RadioID = radioID
            });
        }

        public class Action
        {
            public uint ActionID { get; internal set; }
            public byte ActionType { get; internal set; }
            public DateTime Time { get; internal set; }
            public int RadioID { get; internal set; }
            internal Action() { }
        }

        public class Tag
        {
            public uint TagID { get; internal set; }
            public DateTime Time { get; internal set; }
            public byte RSSI { get; internal set; }
            public int Transmissions { get; internal set; }
            internal Tag() { }
        }

        /// <summary>
        /// The wire carries the transmission count in one byte in units of this value, e.g. a byte
        /// of 3 becomes 750000. The largest value, 255, gives 63750000, which still fits in an int.
        /// </summary>
        public const int TransmissionsScale = 250000;

        /// <summary>
        /// Wire layout: flags U8, snapshot time U32, action count U8, then each action as uintvar
        /// ID, U8 type, uintvar age in seconds and uintvar radio ID; then tag count U8, then each
        /// tag as U32 ID, uintvar age, U8 RSSI and U8 scaled transmissions.
        /// </summary>
        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            // Works on a local index so that ix_p only advances when the whole payload parses.
            int ix = (int)ix_p;
            try
            {
                _stateFlags = SpriteParse.U8(buf, ref ix);
                // The snapshot time must be read before the entries, because each entry time is
                // derived from it.
                Time = Conversions.ToDateTime(SpriteParse.U32(buf, ref ix));
                byte actionCount = SpriteParse.U8(buf, ref ix);
                // Post-decrement runs the loop exactly count times, and a count of 0 skips it. The
                // byte limits each list to 255 entries.
                while (actionCount-- > 0)
                {
                    Action action = new Action();
                    action.ActionID = (uint)SpriteParse.uintvar(buf, ref ix);
                    action.ActionType = SpriteParse.U8(buf, ref ix);
                    // The wire carries an age, not a timestamp, e.g. a snapshot at 12:00:00 with
                    // an age of 90 gives 11:58:30.
                    action.Time = Time.AddSeconds(-(long)SpriteParse.uintvar(buf, ref ix));
                    action.RadioID = (int)SpriteParse.uintvar(buf, ref ix);
                    _actions.Add(action);
                }
                byte tagCount = SpriteParse.U8(buf, ref ix);
                while (tagCount-- > 0)
                {
                    Tag tag = new Tag();
                    tag.TagID = (uint)SpriteParse.U32(buf, ref ix);
                    tag.Time = Time.AddSeconds(-(long)SpriteParse.uintvar(buf, ref ix));
                    tag.RSSI = SpriteParse.U8(buf, ref ix);
                    tag.Transmissions = (int)SpriteParse.U8(buf, ref ix) * TransmissionsScale;
                    _tags.Add(tag);
                }
            } catch
            {
                return false;
            }
            ix_p = (uint)ix;
            return true;
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            // protocol does not support formatting this message
            return false;
        }
    }
}
