/*
 * Builds a DIP call request of type Status whose data holds the status code as decimal text. One
 * constructor takes a number 0–31 and throws DipException above that range; the other takes data
 * as received. Status parses the text back and returns 255 when the data is not a number that fits
 * a byte.
 */
using Nordafen.RadioLib.Addressing;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Dip
{
    public class StatusMessage : CallRequest
    {
        public byte Status { get { try { return byte.Parse(Conversions.ToString(_data, 0)); } catch { return 255; } } }

        public StatusMessage(
            int callId,
            Mpt1327Address fromAddress,
            Mpt1327Address toAddress,
            byte status)
            : base(CallType.Status, callId, fromAddress, toAddress, null, 0, 0)
        {
            if (status > 31)
                throw new DipException(DipError.General, "Illegal status code");
            // The status is stored as text; e.g. status 7 is stored as the bytes of "7".
            _data = Conversions.ToBytes(status.ToString());
        }

        public StatusMessage(
            int callId,
            Mpt1327Address fromAddress,
            Mpt1327Address toAddress,
            byte[] data,
            int maxTime,
            int priority)
            : base(CallType.Status, callId, fromAddress, toAddress, data, maxTime, priority)
        {
        }

        public override string Description()
        {
            return string.Format("Status Message: Call ID={0}, From={1}, To={2}, Status={3}", CallId, FromAddress, ToAddress, Status);
        }
    }
}
