/*
 * Keeps the CFG-VALGET responses found in a text dump of UBX messages, so their key/value pairs
 * can be read one at a time or replayed to a receiver as CFG-VALSET messages. Load parses lines
 * the same way ConfigFile.Load does, stores each VALGET response, and can require that a MON-VER
 * entry names a given module. GetValue and GenerateSetMessages then work on that stored list in
 * file order. Instances come only from Load, since the constructor is private.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace Nordafen.Ublox.Configuration
{
    public class Gen9ConfigFile
    {
        // This load and store configuration messages like this because
        // the CFG-VALGET returns very different messages and CFG-VALSET to use them.

        List<UbxCfgValGetResponse> _getMessages = new List<UbxCfgValGetResponse>();

        Gen9ConfigFile()
        {
        }

        /// <summary>
        /// Makes one VALSET per stored response, carrying the same pairs in the same order with
        /// MessageVersion 0. The Layers initializer replaces the layer given to the constructor, so
        /// the layers parameter decides where values are written. Each VALSET gets its own new
        /// list, so adding to or removing from it leaves the stored response's list unchanged.
        /// </summary>
        public List<UbxCfgValSet> GenerateSetMessages(UbxCfgLayerFlags layers = UbxCfgLayerFlags.RAM)
        {
            return _getMessages.Select(x => new UbxCfgValSet(UbxCfgLayerFlags.RAM) {
                MessageVersion = 0,
                Layers = layers,
                Values = x.Values.ToList()
            }).ToList();
        }
        
        /// <summary>
        /// Scans every stored pair and compares Item1.ToU32() with the key. The first match wins if
        /// a key appears more than once, and a missing key throws instead of returning a default.
        /// </summary>
        public ulong GetValue(uint key)
        {
            foreach (var msg in _getMessages)
            {
                foreach (var v in msg.Values)
                {
                    if (v.Item1.ToU32() == key)
                        return v.Item2;
                }
            }
            throw new Exception($"Could not find value for 0x{key:X8} in the configuration file.");
        }

        /// <summary>
        /// A null verifyChip skips the module check. Otherwise the whole file is read first, and
        /// Load throws at the end unless some MON_VER entry matched.
        /// </summary>
        public static Gen9ConfigFile Load(string filename, string verifyChip = null)
        {
            var res = new Gen9ConfigFile();
            var verified = false;
            using (var reader = new System.IO.StreamReader(filename))
            {
                var regex = new Regex("([0-9a-fA-F]+)$");
                while (!reader.EndOfStream)
                {
                    var input = reader.ReadLine().Replace(" ", "").Trim();
                    var m = regex.Match(input);
                    if (m.Success && m.Groups[1].Value.Length % 2 == 0)
                    {
                        var msg = ConfigFile.ConvertHexStringToByteArray(m.Groups[1].Value);
                        if (msg.Length >= 4)
                        {
                            var classId = (UBClassID)((msg[0] << 8) + msg[1]);
                            var payload = msg.Skip(4).ToArray();
                            // Only VALGET and MON_VER entries are used. Lines with any other class
                            // id are parsed as hex but then ignored.
                            switch (classId)
                            {
                                case UBClassID.CFG_VALGET:
                                    var cfg = UbloxMessage.Parse(classId, payload, false) as UbxCfgValGetResponse;
                                    res._getMessages.Add(cfg);
                                    break;
                                case UBClassID.MON_VER:
                                    var mon = UbloxMessage.Parse(classId, payload, false) as UbxMonVer;
                                    if (verifyChip != null)
                                    {
                                        // Only the first extension starting with "MOD=" is
                                        // checked, and it passes if it contains verifyChip
                                        // anywhere. For example, "MOD=ABC-X1" passes for
                                        // verifyChip "X1".
                                        var chip = mon.Extentions.FirstOrDefault(x => x.StartsWith("MOD="));
                                        if (chip != null && chip.Contains(verifyChip))
                                        {
                                            // One matching MON_VER entry is enough, because later
                                            // entries never reset verified.
                                            verified = true;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            if (verifyChip != null && !verified)
            {
                throw new Exception($"The UBX configuration file ({filename}) does not target a {verifyChip} device.");
            }

            return res;
        }


    }
}
