/*
 * Holds the ordered list of ConfigBlocks that the configurator reads, writes and files, and builds
 * the standard set. That set is the port block, rate, time pulse 0, SBAS, GNSS, navigation engine
 * and NMEA protocol settings, plus one CFG-MSG block per NMEA or PUBX sentence. Lookups search the
 * current Values, so they reflect whatever was last read or loaded.
 */
using System;
using System.Collections.Generic;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace UbloxConfigurator
{
    public class ParamSet
    {
        public List<ConfigBlock> Blocks { get; } = new List<ConfigBlock>();


        /// <summary>
        /// This matches the exact runtime type of each block's Values, not subclasses, and returns
        /// the first hit. Because every sentence block holds UbxCfgMsg, GetValues&lt;UbxCfgMsg&gt;
        /// yields the first of them, so GetUbxMsg is the lookup to use for sentences.
        /// </summary>
        public TMessage GetValues<TMessage>() where TMessage : UbloxMessage
        {
            foreach (ConfigBlock cb in Blocks)
            {
                if (typeof(TMessage) == cb.Values.GetType())
                {
                    return cb.Values as TMessage;
                }
            }
            throw new Exception("No settings for the given type: " + typeof(TMessage).Name);
        }
        public UbxCfgMsg GetUbxMsg(UBClassID nmeaClassId)
        {
            foreach (ConfigBlock cb in Blocks)
            {
                if (cb.Values is UbxCfgMsg msgCfg && msgCfg.MsgClassID == nmeaClassId)
                {
                    return msgCfg;
                }
            }
            throw new Exception("No settings for the given message class: " + nmeaClassId.NmeaName());
        }

        public static ParamSet Create()
        {
            ParamSet ps = new ParamSet();

            void AddBasic(UbloxMessage defaults)
            {
                ps.Blocks.Add(new ConfigBlock(defaults));
            }
            
            // Each sentence needs its own query and a matcher on MsgClassID, because all CFG-MSG
            // replies share one ClassID and would otherwise fill the first such block.
            void AddMessage(UBClassID msgClassId, bool defaultEnabled)
            {
                ps.Blocks.Add(new ConfigBlock(new UbxCfgMsg() { MsgClassID = msgClassId, Enabled = defaultEnabled},
                                              new UbxCfgMsgQuery() { MsgClassID = msgClassId},
                                              msg => msg is UbxCfgMsg msgCfg && msgCfg.MsgClassID == msgClassId));
            }

            void AddTimepulse(byte timepulseID)
            {
                ps.Blocks.Add(new ConfigBlock(new UbxCfgTp5() {TimePulseID = timepulseID},
                                              new UbxCfgTp5Query() {TimePulseID = timepulseID},
                                              msg => msg is UbxCfgTp5 tp && tp.TimePulseID == timepulseID));
            }

            // The port block is polled for PortID 1 and keeps the default ClassID matcher;
            // ConfigurationWrite finds it by type rather than by position.
            ps.Blocks.Add(new ConfigBlock(new UbxCfgPrt() { PortID = 1 },
                                          new UbxCfgPrtQuery() { PortID = 1 }));
            AddBasic(new UbxCfgRate());
            AddTimepulse(0);
            AddBasic(new UbxCfgSbas());
            AddBasic(UbxCfgGnss.Default);
            AddBasic(new UbxCfgNav5());
            AddBasic(new UbxCfgNmea());

            // Only RMC and GGA start enabled. Create yields 22 blocks in all, and their order sets
            // the write order and decides which block FileInterface.Read fills first.
            AddMessage(UBClassID.NMEA_RMC, true);
            AddMessage(UBClassID.NMEA_GGA, true);
            AddMessage(UBClassID.NMEA_GLL, false);
            AddMessage(UBClassID.NMEA_GNS, false);
            AddMessage(UBClassID.NMEA_GRS, false);
            AddMessage(UBClassID.NMEA_GSA, false);
            AddMessage(UBClassID.NMEA_GST, false);
            AddMessage(UBClassID.NMEA_GSV, false);
            AddMessage(UBClassID.NMEA_GBS, false);
            AddMessage(UBClassID.NMEA_DTM, false);
            AddMessage(UBClassID.NMEA_VLW, false);
            AddMessage(UBClassID.NMEA_VTG, false);
            AddMessage(UBClassID.NMEA_ZDA, false);
            AddMessage(UBClassID.NMEA_PUBX_POSITION, false);
            AddMessage(UBClassID.NMEA_PUBX_TIME, false);

            return ps;
        }

    }
}
