/*
 * Checks the link by polling the receiver's MON-VER message, passing 3 and 1000 to SendAndReceive.
 * It then reports the returned software and hardware versions to _pm as a successful completion.
 */
using Nordafen.Ublox.Communication;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace UbloxConfigurator.Exchanges
{
    public class CommunicationCheck : UbloxExchange
    {
        public UbxMonVer Versions { get; set; }
        public CommunicationCheck(UbloxSerial serial) : base(serial)
        {
        }

        protected override void DoExchange()
        {
            Versions = SendAndReceive<UbxMonVer>(new UbxPoll(UBClassID.MON_VER), 3, 1000);
            _pm.ProcessComplete(true, "Communication Successful!\n\nSoftware version: " + Versions.SwVersion + "\nHardware version: " + Versions.HwVersion);
        }
    }
}
