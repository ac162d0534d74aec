/*
 * Collects what a Sprite reports about itself during commissioning and decides when enough has
 * arrived. Once SetVersion fixes the firmware generation, SpriteRequests and XcmpRequests yield
 * the queries to send. Each reply passed to a HandleMessage overload stores its data and sets a
 * bit in _bits. ReceiveCompleted checks those bits against the mask for that generation.
 * HardwareId builds an identifier from the flash ID, radio ESN and radio SN on newer firmware, or
 * returns the ESN on older firmware.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.SpriteLib.Protocol;
using Nordafen.RadioLib.Mototrbo.Xcmp;
using Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery;
using Nordafen.Common.Security;
using Nordafen.Common.Utility;
using Nordafen.Common.ParseFormat;

namespace SpriteConfigurator {
    public class CommissionStatus {
        #region Private Fields
        /// <summary>
        /// Key array passed to TeaWrapper.Feed for each of the three hardware ID inputs.
        /// </summary>
        private static readonly uint[] _third = new uint[] {0x00000000,0x00000000,0x00000000,0x00000000,0x00000000};
        private static readonly SpriteVersion InvalidVersion = new SpriteVersion(0, 0, 0);
        
        /// <summary>
        /// A bit is set when its reply arrives, even if the reply carried no data, so an empty
        /// answer still counts toward completion.
        /// </summary>
        [Flags]
        private enum InfoBits {
            Version = 1 << 0,
            FlashID = 1 << 1,
            RadioESN = 1 << 2,
            RadioSN = 1 << 3,
            IsCommissioned = 1 << 4,
            Features = 1 << 5,
            SystemId = 1 << 6,
            SystemIdPending = 1 << 7,
            AuthKey = 1 << 8
        }
        private const InfoBits MinInfoNew = InfoBits.Version | InfoBits.FlashID | InfoBits.RadioESN | InfoBits.RadioSN | InfoBits.IsCommissioned | InfoBits.Features | InfoBits.SystemId | InfoBits.SystemIdPending | InfoBits.AuthKey;
        /// <summary>
        /// Older firmware is never asked for FLASH_ID or RADIO_SN, so this mask leaves those two
        /// bits out; its ESN arrives over XCMP instead.
        /// </summary>
        private const InfoBits MinInfoOld = InfoBits.Version | InfoBits.RadioESN | InfoBits.IsCommissioned | InfoBits.Features | InfoBits.SystemId | InfoBits.SystemIdPending | InfoBits.AuthKey;

        private InfoBits _bits;
        /// <summary>
        /// Cached hardware ID for newer firmware, filled on the first read of HardwareId once all
        /// three inputs are present.
        /// </summary>
        private byte[] _hardwareId;
        #endregion
        #region Public Properties
        public SpriteVersion Version { get; private set; }
        public byte[] FlashID { get; private set; }
        public byte[] RadioESN { get; private set; }
        public byte[] RadioSN { get; private set; }
        public bool IsCommissioned { get; private set; }
        public ushort Features { get; private set; }
        public byte[] SystemId { get; private set; }
        /// <summary>
        /// Publicly settable so a caller can store a System ID obtained after the status was read.
        /// </summary>
        public byte[] SystemIdPending { get; set; }
        public byte[] AuthKey { get; private set; }
        public bool IsNewVersion { get { return Version >= SpriteVersion.NewRadioCompatible; } }
        public bool HardwareIdValid {
            get {
                return IsNewVersion ? FlashID != null && RadioESN != null && RadioSN != null : RadioESN != null;
            }
        }
        public byte[] HardwareId {
            get {
                if (IsNewVersion) {
                    // Built once and then reused: later replies that replace FlashID, RadioESN or
                    // RadioSN do not rebuild it. It stays null while any input is missing.
                    if (_hardwareId == null && HardwareIdValid)
                        _hardwareId = GenerateHardwareId(FlashID, RadioESN, RadioSN, _third);
                    return _hardwareId;
                } else
                    return RadioESN;
            }
        }

        //combine flash id + radio esn + radio sn
        private static byte[] GenerateHardwareId(byte[] flashID, byte[] radioESN, byte[] radioSN, uint[] keys) {
            // Chains the three inputs through TeaWrapper.Feed, each call taking the previous
            // result. The output is a leading 0x01 byte, the first 8 bytes of that result, then
            // the raw radio SN; a 10-byte SN gives a 19-byte ID (1 + 8 + 10).
            byte[] hw = new byte[8];
            hw = TeaWrapper.Feed(keys, hw, flashID);
            hw = TeaWrapper.Feed(keys, hw, radioESN);
            hw = TeaWrapper.Feed(keys, hw, radioSN);
            byte[] bHCheck = new byte[9 + radioSN.Length];
            bHCheck[0] = 0x01;
            Array.Copy(hw, 0, bHCheck, 1, 8);
            Array.Copy(radioSN, 0, bHCheck, 9, radioSN.Length);
            return bHCheck;
        }
        #endregion

        #region Constructor
        public CommissionStatus() {
            this.Version = new SpriteVersion(0, 0,0);
            this.IsCommissioned = false;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Call this before SpriteRequests, XcmpRequests or HardwareId, since each branches on
        /// IsNewVersion.
        /// </summary>
        public void SetVersion(SpriteVersion version) {
            Version = version;
            _bits |= InfoBits.Version;
        }
        public bool ReceiveCompleted {
            get {
                // A 0.0.0 version means no version has been set yet. Otherwise every bit of the
                // generation's mask must be set; extra bits are ignored.
                if (Version == InvalidVersion)
                    return false;
                InfoBits min = IsNewVersion ? MinInfoNew : MinInfoOld;
                return (_bits & min) == min;
            }
        }
        /// <summary>
        /// Transaction IDs count up from 1 each time the sequence is enumerated. With newer
        /// firmware the radio ESN is asked of the Sprite as RADIO_ESN; older firmware gets it
        /// over XCMP instead.
        /// </summary>
        public IEnumerable<SpriteMessage> SpriteRequests {
            get {
                uint tid = 1;
                // Transaction IDs shift with firmware: newer firmware runs from FLASH_ID at 1 to
                // the CommissionRequest at 9, and older firmware runs from SYSTEM_ID at 1 to 6.
                if (IsNewVersion) {
                    yield return new InfoGet(tid++, SprInfoType.FLASH_ID);
                    yield return new InfoGet(tid++, SprInfoType.RADIO_ESN);
                    yield return new InfoGet(tid++, SprInfoType.RADIO_SN);
                }
                yield return new InfoGet(tid++, SprInfoType.SYSTEM_ID);
                yield return new InfoGet(tid++, SprInfoType.FEATURES);
                yield return new InfoGet(tid++, SprInfoType.SYSTEM_ID);
                yield return new InfoGet(tid++, SprInfoType.SYSTEM_ID_PENDING);
                yield return new InfoGet(tid++, SprInfoType.AUTH_KEY);
                yield return new CommissionRequest(tid++, (byte)0, DateTime.Now.ToTimestamp(), null);
            }
        }
        public IEnumerable<XcmpMessage> XcmpRequests {
            get {
                // Evaluated on enumeration, so older firmware yields one ESN status request and
                // newer firmware yields nothing.
                if (!IsNewVersion)
                    yield return new RadioStatusRequest(XcmpRStatusCondition.ESN);
            }
        }

        public void HandleMessage(SpriteMessage msg) {
            if (msg is InfoGetResponse) {
                InfoGetResponse igr = msg as InfoGetResponse;
                switch (igr.Type) {
                    case SprInfoType.RADIO_ESN: { 
                        // Copies at most 8 bytes into a zero-filled 8-byte array: a 5-byte reply
                        // leaves its last 3 bytes zero, and a 12-byte reply is cut to 8. An empty
                        // reply keeps the previous RadioESN.
                        if (igr.Data.Length > 0) {
                            RadioESN = new byte[8];
                            Array.Copy(igr.Data, RadioESN, Math.Min(8, igr.Data.Length));
                        }
                        _bits |= InfoBits.RadioESN; 
                        break; }
                    // An empty reply stores null, which keeps HardwareIdValid false on newer
                    // firmware.
                    case SprInfoType.RADIO_SN: RadioSN = igr.Data.Length > 0 ? igr.Data : null; _bits |= InfoBits.RadioSN; break;
                    case SprInfoType.FLASH_ID: FlashID = igr.Data.Length > 0 ? igr.Data : null; _bits |= InfoBits.FlashID; break;
                    // With fewer than 2 bytes, Features keeps its previous value, but the bit is
                    // still set.
                    case SprInfoType.FEATURES: if(igr.Data.Length >= 2) Features = NetworkBitConverter.ToUInt16(igr.Data, 0); _bits |= InfoBits.Features; break;
                    case SprInfoType.SYSTEM_ID: SystemId = igr.Data.Length > 0 ? igr.Data : null; _bits |= InfoBits.SystemId; break;
                    case SprInfoType.SYSTEM_ID_PENDING: SystemIdPending = igr.Data.Length > 0 ? igr.Data : null; _bits |= InfoBits.SystemIdPending; break;
                    case SprInfoType.AUTH_KEY: AuthKey = igr.Data.Length > 0 ? igr.Data : null; _bits |= InfoBits.AuthKey; break;
                }
            }
            if(msg is CommissionResponse){
                // Any result other than SUCCESS still counts as received, but the Sprite is
                // treated as not commissioned.
                this.IsCommissioned = (msg as CommissionResponse).Result == CommissionResult.SUCCESS;
                _bits |= InfoBits.IsCommissioned;
            }
        }
        public void HandleMessage(XcmpMessage msg) {
            if(msg is RadioStatusReply){
                RadioStatusReply rsr = msg as RadioStatusReply;
                if(rsr.Condition == XcmpRStatusCondition.ESN){
                    // Stored as given, without the 8-byte padding used for the Sprite reply.
                    RadioESN = rsr.Value;
                    _bits |= InfoBits.RadioESN;
                }
            }
        }
        #endregion
    }
}
