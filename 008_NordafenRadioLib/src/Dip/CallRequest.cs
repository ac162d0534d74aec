using System;

using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Dip
{
    /// <summary>
    /// A Call Request can be submitted to a Radio Link Controller to attempt the
    /// establishment of a voice or data link to the specified address.
    /// </summary>
    public class CallRequest : DipMessage
    {
        /// <summary>
        /// Set by the caller after construction, so a request can be built before its ID is
        /// assigned.
        /// </summary>
        private int _callId;
        private int _priority;
        private int _maxTime;
        private Mpt1327Address _fromAddress;
        private Mpt1327Address _toAddress;
        private CallType _callType;
        protected byte[] _data;

        public int CallId {
            get { return _callId; }
            set { _callId = value; }
        }

        public int Priority {
            get { return _priority; }
        }

        public int MaxTime {
            get { return _maxTime; }
        }

        public Mpt1327Address FromAddress {
            get { return _fromAddress; }
            set { _fromAddress = value; }   // The Radio Link Controller will send the FromAddress to replace the
                                            // radio's address, so client code that creates a Call Request can set
                                            // the address to 0 if they are unsure what it is.
        }

        public Mpt1327Address ToAddress {
            get { return _toAddress; }
        }

        public CallType CallType {
            get { return _callType; }
        }

        public byte[] Data {
            get { return _data; }
        }

        /// <summary>
        /// Internal, so Call Requests are built only inside this assembly. Data may be null, which
        /// is written as an empty last field.
        /// </summary>
        internal CallRequest(CallType callType, int callId, Mpt1327Address fromAddress, Mpt1327Address toAddress, byte[] data, int maxTime, int priority) {
            _callId = callId;
            _fromAddress = fromAddress;
            _toAddress = toAddress;
            _callType = callType;
            _data = data;
            _maxTime = maxTime;
            _priority = priority;
        }

        public override string Description()
        {
            return String.Format("Call Request: Call ID={0}, From={1}, To={2}, Data={3}", _callId, _fromAddress, _toAddress, (_data == null) ? "(no data)" : Conversions.ToHexString(_data, 0, false));
        }

        protected override void FormatFields()
        {
            AddField("cr");
            AddField(_callId.ToString());
            // The empty third field keeps every later field at its fixed position. Removing it
            // shifts priority, time, addresses, type and data by one.
            AddField("");
            AddField(_priority.ToString());
            AddField(_maxTime.ToString());
            AddField(_fromAddress.FormatToDip());
            AddField(_toAddress.FormatToDip());
            // The call type is sent as the single character whose code is the enum value.
            AddField(((char)_callType).ToString());
            AddField((_data == null) ? "" : Nordafen.Common.Utility.Conversions.ToString(_data, 0));
        }
    }
}
