/*
 * Writes a ParamSet to the receiver. The CFG-PRT block is kept out of the send loop, and only its
 * baud rate is passed to DisableNmeaOutput. Every other block's Values is then sent in block
 * order, and each must be answered by ACK-ACK or ACK-NAK. When Save is set, the configuration is
 * stored afterwards with CFG-CFG.
 */
using System;
using System.Linq;
using Nordafen.Ublox.Communication;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace UbloxConfigurator.Exchanges
{
    public class ConfigurationWrite : UbloxExchange
    {
        public ParamSet ParamSet { get; }
        public bool Save { get; }

        public ConfigurationWrite(ParamSet paramSet, UbloxSerial serial, bool save=false) : base(serial)
        {
            ParamSet = paramSet;
            Save = save;
        }

        protected override void DoExchange()
        {
            //apply port config first to avoid communication issues
            UbxCfgPrt portConfig = ParamSet.Blocks.Select(x => x.Values).FirstOrDefault(x => x is UbxCfgPrt) as UbxCfgPrt;
            var otherCfgs = ParamSet.Blocks.Select(x => x.Values).Where(x => !(x is UbxCfgPrt)).ToList();

            DisableNmeaOutput(portConfig.BaudRate);
            try
            {
                for (int i = 0; i < otherCfgs.Count; i++)
                {
                    _pm.UpdateProgress(30 + (int)(i * 60.0 / ParamSet.Blocks.Count), "Writing configuration...");
                    UbloxMessage cfg = otherCfgs[i];

                    // A NAK throws, so no further blocks are sent; the finally block still
                    // re-enables NMEA output.
                    var response = SendAndReceive(cfg, rsp => rsp.ClassID == UBClassID.ACK_ACK || rsp.ClassID == UBClassID.ACK_NAK);

                    if (response?.ClassID == UBClassID.ACK_NAK)
                    {
                        throw new Exception($"Failed to set values for message type {cfg.ClassID}.");
                    }

                }
            }
            finally
            {
                EnableNmeaOutput();
            }
            // Saving happens only after every block was accepted and NMEA output was re-enabled,
            // and it expects a UbxAckAck reply.
            if (Save)
            {
                SendAndReceive<UbxAckAck>(UbxCfgCfg.SaveAll);
            }
            _pm.ProcessComplete(true, "Configuration Written!");
        }
    }
}
