/*
 * Identifies a device event as a type plus an instance index, such as the third periodic report.
 * It converts between that pair and a single packed code whose low seven bits hold the type and
 * whose higher bits hold the index. Equality and hashing follow that pair, so separately built
 * instances with the same type and index compare equal. AllEvents supplies a fixed catalogue built
 * on first use. The alias methods turn a type into display text, and Description adds a one-based
 * instance number for the indexed types.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.SpriteLib.Protocol
{
    public class SpriteEvt
    {
        /// <summary>
        /// Filled lazily by AllEvents and reused on every later call.
        /// </summary>
        static List<SpriteEvt> _allEvents;

        EvtType _type;
        uint _index;

        /// <summary>
        /// Lists 32 events: DISTANCE with indexes 0 and 1, PERIODIC and VIO with indexes 0 to 3,
        /// and each other listed type with index 0. ALL and NONE are not among them.
        /// </summary>
        public static IEnumerable<SpriteEvt> AllEvents
        {
            get
            {
                // Built on first access; callers enumerate the events in the order they are added
                // here.
                if (_allEvents == null)
                {
                    _allEvents = new List<SpriteEvt>();

                    _allEvents.Add(new SpriteEvt(EvtType.IMMEDIATE_REQUEST, 0));
                    _allEvents.Add(new SpriteEvt(EvtType.EMERGENCY, 0));
                    _allEvents.Add(new SpriteEvt(EvtType.PTT, 0));
                    _allEvents.Add(new SpriteEvt(EvtType.GPS_FIX, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.GPS_NO_FIX, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.DISTANCE, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.DISTANCE, 1 ));
                    _allEvents.Add(new SpriteEvt(EvtType.MOVING, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.STOPPED, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.PERIODIC, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.PERIODIC, 1 ));
                    _allEvents.Add(new SpriteEvt(EvtType.PERIODIC, 2 ));
                    _allEvents.Add(new SpriteEvt(EvtType.PERIODIC, 3 ));
                    _allEvents.Add(new SpriteEvt(EvtType.RADIO_ON, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.RADIO_OFF, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.IGNITION_ON, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.IGNITION_OFF, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.SPEEDING, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.TRACKING, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.TURN, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.VIO, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.VIO, 1 ));
                    _allEvents.Add(new SpriteEvt(EvtType.VIO, 2 ));
                    _allEvents.Add(new SpriteEvt(EvtType.VIO, 3 ));
                    _allEvents.Add(new SpriteEvt(EvtType.CHANNEL_CHANGE, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.WAYPOINT, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.WAYPOINT_OUT, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.SAFE_AREA, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.RSSI_CAPTURE, 0 ));
                    _allEvents.Add(new SpriteEvt(EvtType.USER_INPUT, 0));
                    _allEvents.Add(new SpriteEvt(EvtType.POLYGON, 0));
                    _allEvents.Add(new SpriteEvt(EvtType.POLYGON_OUT, 0));
                }

                return _allEvents;
            }
        }

        /// <summary>
        /// Uses the packed code, so two events that are equal under Equals (same type and index)
        /// always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Code;
        }
        /// <summary>
        /// Null or an object of another type compares unequal, because the is test fails.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Nordafen.SpriteLib.Protocol.SpriteEvt))
            {
                return false;
            }

            return ((Nordafen.SpriteLib.Protocol.SpriteEvt)obj).Type == this._type &&
                ((Nordafen.SpriteLib.Protocol.SpriteEvt)obj).Index == this._index;
        }

        public EvtType Type
        {
            get
            {
                return _type;
            }
        }
        public uint Index
        {
            get
            {
                return _index;
            }
        }

        /// <summary>
        /// Packs type and index: a type value of 5 with index 2 gives 5 + 2 * 128 = 261. The round
        /// trip through the uint constructor holds only while the type value stays below 128.
        /// </summary>
        public uint Code
        {
            get
            {
                return (uint)_type + (_index * 128u);
            }
        }

        /// <summary>
        /// Reverses Code: 261 &amp; 127 gives type 5, and 261 &gt;&gt; 7 gives index 2.
        /// </summary>
        public SpriteEvt(uint code)
        {
            _type = (EvtType)(code & 127u);
            _index = code >> 7;
        }

        public SpriteEvt(EvtType type, uint index)
        {
            _type = type;
            _index = index;
        }

        /// <summary>
        /// Same text as Description(), including any instance suffix.
        /// </summary>
        public string Name
        {
            get
            {
                return Description();
            }
        }

        /// <summary>
        /// Only PERIODIC, VIO and DISTANCE get a suffix, shown one-based: PERIODIC with index 3
        /// reads "Periodic #4". An index on any other type is not shown.
        /// </summary>
        public string Description()
        {
            string alias = EventAlias(_type);

            if (_type == EvtType.PERIODIC ||
                _type == EvtType.VIO ||
                _type == EvtType.DISTANCE)
            {
                alias += " #" + (_index + 1);
            }
            return alias;
        }

        public string Alias()
        {
            return EventAlias(_type);
        }

        /// <summary>
        /// Maps a type to its display text. A value without a case comes back as "Unknown event"
        /// plus its number, so the result is never null.
        /// </summary>
        public static string EventAlias(EvtType type)
        {
            switch (type)
            {
                case EvtType.DISTANCE:
                    return "Distance";

                case EvtType.EMERGENCY:
                    return "Emergency";

                case EvtType.GPS_FIX:
                    return "GPS fix found";

                case EvtType.GPS_NO_FIX:
                    return "GPS fix lost";

                case EvtType.IGNITION_OFF:
                    return "Ignition off";

                case EvtType.IGNITION_ON:
                    return "Ignition on";

                case EvtType.IMMEDIATE_REQUEST:
                    return "Report requested";

                case EvtType.CHANNEL_CHANGE:
                    return "Channel change";

                case EvtType.MOVING:
                    return "Started moving";

                case EvtType.PERIODIC:
                    return "Periodic";

                case EvtType.PTT:
                    return "Voice call";

                case EvtType.RADIO_OFF:
                    return "Radio turned off";

                case EvtType.RADIO_ON:
                    return "Radio turned on";

                case EvtType.SPEEDING:
                    return "Speeding";

                case EvtType.STOPPED:
                    return "Stopped";

                case EvtType.TRACKING:
                    return "Tracking";

                case EvtType.TURN:
                    return "Turned";

                case EvtType.VIO:
                    return "IO";

                case EvtType.WAYPOINT:
                    return "Waypoint in (Circle)";

                case EvtType.WAYPOINT_OUT:
                    return "Waypoint out (Circle)";

                case EvtType.ALL:
                    return "All events";

                case EvtType.NONE:
                    return "No event";

                case EvtType.SAFE_AREA:
                    return "Safe area";

                case EvtType.RSSI_CAPTURE:
                    return "RSSI capture";

                case EvtType.USER_INPUT:
                    return "User action";

                case EvtType.POLYGON:
                    return "Waypoint in (Polygon)";

                case EvtType.POLYGON_OUT:
                    return "Waypoint out (Polygon)";

                default:
                    return String.Format("Unknown event {0}", (int)type);
            }
        }

        public bool IsWaypointEvent
        {
            get
            {
                return IsWaypointEvent_(Type);
            }
        }

        /// <summary>
        /// True for both the circle and the polygon waypoint types, for entry as well as exit.
        /// </summary>
        public static bool IsWaypointEvent_(EvtType type)
        {
            switch(type)
            {
                case EvtType.WAYPOINT:
                case EvtType.POLYGON:
                case EvtType.POLYGON_OUT:
                case EvtType.WAYPOINT_OUT:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Merges each entry/exit pair into one label per shape. Every other type falls back to
        /// EventAlias.
        /// </summary>
        public static string EventAliasForConfigurator(EvtType type)
        {
            switch (type)
            {
                case EvtType.WAYPOINT:
                case EvtType.WAYPOINT_OUT:
                    return "Waypoint (Circle)";

                case EvtType.POLYGON:
                case EvtType.POLYGON_OUT:
                    return "Waypoint (Polygon)";

                default:
                    return EventAlias(type);
            }
        }
    }
}
