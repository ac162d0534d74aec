/*
 * Reads every block of a ParamSet from the receiver. NMEA output is turned off first. Each block's
 * poll is sent, and the reply accepted by its MatchMessage replaces the block's Values. Output is
 * re-enabled even on failure, and the filled set is then handed to the main form.
 */
using System;
using System.Linq;
using Nordafen.Ublox.Communication;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace UbloxConfigurator.Exchanges
{
    public class ConfigurationRead : UbloxExchange
    {
        public ParamSet ParamSet { get; }

        public ConfigurationRead(ParamSet paramSet, UbloxSerial serial) : base(serial)
        {
            ParamSet = paramSet;
        }

        protected override void DoExchange()
        {
            DisableNmeaOutput();
            try
            {
                for (int i=0;i<ParamSet.Blocks.Count; i++)
                {
                    // Progress runs from 30 toward 90: with the 22 blocks built by
                    // ParamSet.Create, block 11 reports 30 + 30 = 60.
                    _pm.UpdateProgress(30 + (int)(i * 60.0 / ParamSet.Blocks.Count), "Reading configuration...");
                    var cb = ParamSet.Blocks[i];
                    var values = SendAndReceive(cb.PollMessage, cb.MatchMessage);                
                    cb.Values = values;
                }
            }
            finally
            {
                EnableNmeaOutput();
            }

            // BeginInvoke queues SetConfiguration on the form's thread and does not wait for it to
            // finish.
            CPU.Form.BeginInvoke((Action)(() =>
            {
                CPU.Form.SetConfiguration(ParamSet);
            }));
            _pm.ProcessComplete(true, "Configuration Read!");
        }
    }
}
