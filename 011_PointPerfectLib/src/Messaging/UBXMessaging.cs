/*
 * Carries UBX payloads to and from a device. Both types hold Seq and DeviceID; a request also
 * lists MatchClassIds, and a response adds a Result.
 */
using System.Collections.Generic;

namespace PointPerfectLib.Messaging
{
    public class UbxRequestMessage
    {
        public int Seq { get; set; }
        public int DeviceID { get; set; }
        public byte[] UbxData { get; set; }
        public List<ushort> MatchClassIds { get; set; }
    }

    public class UbxResponseMessage
    {
        public int Seq { get; set; }
        public int DeviceID { get; set; }
        public UbxResponseResult Result { get; set; }
        public byte[] UbxData { get; set; }
    }
}
