/*
 * Pairs one receiver configuration message with the poll that fetches it and the predicate that
 * picks its reply. It keeps the default message apart from the editable current Values. The
 * exchanges and FileInterface replace Values when a reply or a file line matches.
 */
using System;
using System.Collections.Concurrent;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace UbloxConfigurator
{
    public class ConfigBlock
    {
        public UBClassID ClassID { get; }

        public UbloxMessage PollMessage { get; }
        public UbloxMessage Defaults { get; }
        public UbloxMessage Values { get; set; }

        public Func<UbloxMessage, bool> MatchMessage { get; private set; }

        public override string ToString()
        {
            if (ClassID==UBClassID.CFG_MSG && Defaults is UbxCfgMsg defaultMsg && Values is UbxCfgMsg valueMsg)
            {
                return string.Format("{0} - {1}", defaultMsg.MsgClassID, valueMsg.MsgClassID);
            }
            return ClassID.ToString();
        }

        /// <summary>
        /// Without overrides, the poll is a plain UbxPoll for the default's class, and any reply
        /// with the same ClassID matches. Blocks that share one class, such as CFG-MSG and TP5,
        /// pass both overrides.
        /// </summary>
        public ConfigBlock(UbloxMessage defaultConfig, UbloxMessage overridePollMessage = null, Func<UbloxMessage, bool> overrideMatchMessage = null)
        {
            ClassID = defaultConfig.ClassID;
            PollMessage = overridePollMessage ?? new UbxPoll(defaultConfig.ClassID);
            MatchMessage = overrideMatchMessage ?? new Func<UbloxMessage, bool>(msg => msg.ClassID == ClassID);
            Defaults = defaultConfig;
            Values = defaultConfig.Clone();
        }
    }
}
