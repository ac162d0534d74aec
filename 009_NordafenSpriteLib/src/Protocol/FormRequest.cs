/*
 * Builds a REQUEST_INPUT message for sending, in one of four kinds: an existing form by id and
 * revision, an attached form, a subform followed by a checksummed section, or a response with
 * error texts. Each public constructor fixes one kind through the private constructor and fills
 * only the fields that kind writes. FormatPayload writes a shared header of instance id, progress
 * and kind, then a kind-specific body. Parsing throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordafen.Common.Utility;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
    public class FormRequest : SpriteMessage
    {
        private uint _instanceId;
        private FormProgressCode _progress;
        private FormRequestType _requestType;

        private byte _formId;
        private byte _formRev;

        private uint _logId;
        /// <summary>
        /// Shared by AttachedForm and SubForm; it starts empty, so the byte copies write nothing
        /// when no form is given.
        /// </summary>
        private byte[] _form = new byte[0];
        /// <summary>
        /// Bytes written after the subform and covered by the trailing CRC.
        /// </summary>
        private byte[] _crcedBytes = new byte[0];

        private string _errorTitle = "";
        /// <summary>
        /// Error text for each item key; the texts are written sorted by key.
        /// </summary>
        private Dictionary<byte, string> _errorItems = new Dictionary<byte, string>();
        private FormResponseCode _responseCode;

        public uint InstanceId
        {
            get { return _instanceId; }
        }
        public FormProgressCode Progress
        {
            get { return _progress; }
        }
        public FormRequestType RequestType
        {
            get { return _requestType; }
        }
        public byte FormId
        {
            get { return _formId; }
        }
        public byte FormRev
        {
            get { return _formRev; }
        }
        public byte[] AttachedForm
        {
            get { return _form; }
        }

        public uint LogId
        {
            get { return _logId; }
        }
        public byte[] SubForm
        {
            get { return _form; }
        }

        public string ErrorTitle
        {
            get { return _errorTitle; }
        }
        public FormResponseCode ResponseCode
        {
            get { return _responseCode; }
        }
        public Dictionary<byte, string> ErrorItems
        {
            get { return _errorItems; }
        }

        /// <summary>
        /// Request for a form the receiver already holds, named by id and revision.
        /// </summary>
        public FormRequest(uint transId, uint instanceId, FormProgressCode progress, byte formId, byte formRev)
            : this(transId, instanceId, progress, FormRequestType.InputExistingForm)
        {
            _formId = formId;
            _formRev = formRev;
        }

        /// <summary>
        /// The array is stored as given, not copied, so later changes to it by the caller are
        /// formatted too.
        /// </summary>
        public FormRequest(uint transId, uint instanceId, FormProgressCode progress, byte[] attachedForm)
            : this(transId, instanceId, progress, FormRequestType.InputAttachedForm)
        {
            _form = attachedForm;
        }

        /// <summary>
        /// Subform request: logId and formBytes are written as given, then crcedBytes followed by
        /// their CRC.
        /// </summary>
        public FormRequest(uint transId, uint instanceId, FormProgressCode progress, uint logId, byte[] formBytes, byte[] crcedBytes)
            : this(transId, instanceId, progress, FormRequestType.InputSubform)
        {
            _logId = logId;
            _form = formBytes;
            _crcedBytes = crcedBytes;
        }

        /// <summary>
        /// Response to a logged form; a null errorItems becomes an empty map, so the item count
        /// written is 0.
        /// </summary>
        public FormRequest(uint transId, uint instanceId, FormProgressCode progress, uint logId, FormResponseCode responseCode, string errorTitle, Dictionary<byte, string> errorItems)
            : this(transId, instanceId, progress, FormRequestType.Response)
        {
            _responseCode = responseCode;
            _logId = logId;
            _errorTitle = errorTitle;
            if (errorItems == null)
                _errorItems = new Dictionary<byte, string>();
            else
                _errorItems = errorItems;
        }

        private FormRequest(uint transId, uint instanceId, FormProgressCode progress, FormRequestType requestType) : base(SprMsgType.REQUEST_INPUT, transId, false, false)
        {
            _requestType = requestType;
            _instanceId = instanceId;
            _progress = progress;
        }

        public override String Description()
        {
            return base.Description() + String.Format("Type={0}, InstanceId={1}", _requestType, _instanceId);
        }

        protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            throw new NotSupportedException();
        }

        protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
        {
            // Works on a local index and commits ix_p only when every field fits, so a failure
            // leaves the caller's position unchanged.
            uint ix = ix_p;


            if(!SpriteFormat.uintvar(ref _instanceId, buf, max_len, ref ix))
                return false;

            byte progress = (byte)_progress;
            if(!SpriteFormat.U8(ref progress, buf, max_len, ref ix))
                return false;

            // payloadType is reused below as a scratch byte for every single-byte field.
            byte payloadType = (byte)_requestType;
            if(!SpriteFormat.U8(ref payloadType, buf, max_len, ref ix))
                return false;

            switch(_requestType)
            {
                // Layout: log id, response code, item count, title length, title, then for each
                // item its key, length and text. Lengths are string character counts cast to byte.
                case FormRequestType.Response:
                    if(!SpriteFormat.uintvar(ref _logId, buf, max_len, ref ix))
                        return false;

                    payloadType = (byte)_responseCode;
                    if(!SpriteFormat.U8(ref payloadType, buf, max_len, ref ix))
                        return false;

                    payloadType = (byte)_errorItems.Count;
                    if(!SpriteFormat.U8(ref payloadType, buf, max_len, ref ix))
                        return false;

                    payloadType = (byte)_errorTitle.Length;
                    if(!SpriteFormat.U8(ref payloadType, buf, max_len, ref ix))
                        return false;

                    if(!SpriteFormat.opaqueN(_errorTitle, buf, max_len, ref ix))
                        return false;

                    // Sorting the keys fixes the order: items {5:"b", 2:"a"} are written as 2, 1,
                    // "a" and then 5, 1, "b".
                    List<byte> keys = _errorItems.Keys.ToList();
                    keys.Sort();
                    foreach(byte key in keys)
                    {
                        payloadType = key;
                        if(!SpriteFormat.U8(ref payloadType, buf, max_len, ref ix))
                            return false;

                        String item = _errorItems[key];

                        payloadType = (byte)item.Length;
                        if(!SpriteFormat.U8(ref payloadType, buf, max_len, ref ix))
                            return false;

                        if(!SpriteFormat.opaqueN(item, buf, max_len, ref ix))
                            return false;
                    }

                    break;

                case FormRequestType.InputExistingForm:
                    if(!SpriteFormat.U8(ref _formId, buf, max_len, ref ix))
                        return false;
                    if(!SpriteFormat.U8(ref _formRev, buf, max_len, ref ix))
                        return false;
                    break;

                case FormRequestType.InputAttachedForm:
                    // The raw form bytes follow the header directly, with no length prefix.
                    if((ix + _form.Length) > max_len)
                        return false;
                    Array.Copy(_form, 0, buf, ix, _form.Length);
                    ix += (uint)_form.Length;
                    break;

                case FormRequestType.InputSubform:
                    if(!SpriteFormat.uintvar(ref _logId, buf, max_len, ref ix))
                        return false;
                    if((ix + _form.Length) > max_len)
                        return false;
                    Array.Copy(_form, 0, buf, ix, _form.Length);
                    ix += (uint)_form.Length;

                    uint crcStart = ix;

                    if((ix + _crcedBytes.Length) > max_len)
                        return false;

                    Array.Copy(_crcedBytes, 0, buf, ix, _crcedBytes.Length);
                    ix += (uint)_crcedBytes.Length;

                    // The CRC is taken over the crced bytes where they now sit in buf, from
                    // crcStart; the log id and form bytes are not covered. Its four bytes come
                    // from NetworkBitConverter and follow the section.
                    uint crc = Crc32.FullCrc(buf, (int)crcStart, _crcedBytes.Length);

                    Nordafen.Common.ParseFormat.NetworkBitConverter.GetBytes(crc).CopyTo(buf, (int)ix);
                    ix += 4;

                    break;

                // Any other request type makes formatting fail.
                default:
                    return false;
            }

            ix_p = ix;
            return true;
        }
    }
}
