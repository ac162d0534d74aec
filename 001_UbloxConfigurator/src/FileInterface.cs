/*
 * Saves and loads a ParamSet as text. Write emits two lines per block: a "%"-prefixed hex dump of
 * the formatted message, and a readable "ClassID -> JSON" line. Read uses only the hex lines. It
 * parses each back into a message and stores it in the first block whose MatchMessage accepts it,
 * changing the given set in place.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Nordafen.Common.Utility;
using Nordafen.Ublox.Protocol;

namespace UbloxConfigurator
{
    public class FileInterface
    {
        public static void Write(string filename, ParamSet ps)
        {
            using (var writer = new StreamWriter(filename, false))
            {
                foreach (var m in ps.Blocks.Select(x => x.Values))
                {
                    var b = m.Format();
                    writer.WriteLine("%" + Conversions.ToHexString(b,0,false));
                    writer.WriteLine($"{m.ClassID} -> {JsonConvert.SerializeObject(m)}");
                }
            }
        }
        public static void Read(string filename, ParamSet ps)
        {
            int count = 0;
            using (var reader = new StreamReader(filename))
            {
                // Only lines that start with % followed by uppercase hex digits count; the JSON
                // lines and anything else are skipped.
                Regex lineRegex = new Regex(@"^%([A-F0-9]+)");
                UbloxParser parser = new UbloxParser();
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    var match = lineRegex.Match(line);
                    if (match.Success)
                    {
                        var bytes = Conversions.ToBytesFromHex(match.Groups[1].Value);
                        if (bytes != null)
                        {
                            count++;
                            UbloxMessage msg = UbloxMessage.Parse(bytes, false);
                            var block = ps.Blocks.FirstOrDefault(b => b.MatchMessage(msg));
                            // A message that no block accepts is dropped but still counts toward
                            // count; blocks absent from the file keep their current Values.
                            if (block!=null)
                            {
                                block.Values = msg;
                            }
                        }
                    }
                }
            }

            // This throws only when no hex line decoded, in which case no block has been changed.
            if (count==0)
            {
                throw new Exception("Invalid file format.");
            }
        }
    }
}
