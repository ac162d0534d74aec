/*
 * Reads a progress report for one form program instance out of a received buffer. ParsePayload
 * reads an instance id, then one byte each for the progress code, the request type and the result.
 * FormatPayload throws, so this type cannot be formatted for sending. Description adds the parsed
 * fields to the base message text.
 */
using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    public class FormProgress : SpriteMessage 
    {
        /************************************************\
         *  Public Members
        \************************************************/

        public FormRequestType RequestType { get { return _requestType; } }

        // code indicating what has completed for the program
        public FormProgressCode Code { get { return _progress; } }

        // result/status of this program step.
        public FormResponseCode Result { get { return _result; } }

        // Program that this progress is for
        public uint InstanceId { get { return _instanceId; } }


        /************************************************\
         *  Private Members
        \************************************************/
        private FormRequestType _requestType;
        private FormProgressCode _progress;
        private FormResponseCode _result;
        private uint _instanceId;

        /************************************************\
         *  Constructors
        \************************************************/
        public FormProgress(byte[] buf, uint max_len, ref uint ix_p)
            : base(buf, max_len, ref ix_p)
        {
        }

        /************************************************\
         *  Format Parsers
        \************************************************/
        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            // Reads advance a local cursor, and ix_p is updated only after all four fields
            // succeed, so a truncated buffer leaves the caller's position where it was.
            uint ix = ix_p;
            // One scratch byte is reused for each single-byte field and cast to its enum right
            // after it is read.
            byte u8 = 0;

            // The instance id comes first, and the three byte fields follow it in the order
            // progress, request type, result.
            if (!SpriteParse.uintvar(ref _instanceId, buf, max_len, ref ix)) return false;
            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix)) return false;
            _progress = (FormProgressCode)u8;
            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix)) return false;
            _requestType = (FormRequestType)u8;
            if (!SpriteParse.U8(ref u8, buf, max_len, ref ix)) return false;
            _result = (FormResponseCode)u8;

            ix_p = ix;
            return true;
        }

        /************************************************\
         *  Public Methods
        \************************************************/

        public override string Description()
        {
            // RequestType is parsed but is left out of this text.
            return base.Description() + string.Format("Instance ID={0}, Progress={1}, Result={2}",
                _instanceId, _progress, _result);
        }
    }
}
