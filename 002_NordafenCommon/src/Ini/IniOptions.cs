/*
 * Loads INI-style text into an in-memory map of sections to option/value pairs, and reads those
 * values back as typed results. ReadFile walks the file line by line, tracks the current section,
 * and passes each name=value pair to SetOption. Every accessor lowercases section and option
 * names, so lookups ignore case. GetString is the single lookup path: the numeric and boolean
 * getters call it and then parse. A missing section, a missing option or an unparsable value is
 * reported by throwing Exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Nordafen.Common.Ini
{
    public class IniOptions
    {
        /// <summary>
        /// Captures the trimmed text between the first '[' and the following ']'; anything after
        /// the bracket is ignored, so "[ Net ] ; note" yields "Net".
        /// </summary>
        private const string _sectionRegex = @"^\s*\[\s*(.+?)\s*\]";
        /// <summary>
        /// The lazy name group stops at the first '=', so a value may itself contain '=': "a=b=c"
        /// gives name "a" and value "b=c".
        /// </summary>
        private const string _optionRegex = @"^(.+?)=(.+)$";

        /// <summary>
        /// Yields the stored keys, which AddSection has already lowercased.
        /// </summary>
        public IEnumerable<string> Sections
        {
            get
            {
                foreach (var section in settings.Keys)
                {
                    yield return section;
                }
            }
        }

        /// <summary>
        /// Maps lowercased section names to maps of lowercased option names to raw string values.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>>
            settings = new Dictionary<string, Dictionary<string, string>>();

        public IniOptions() {}

        public void ReadFile(string filename)
        {
            // Options that appear above the first section header are stored under the empty
            // section name.
            var section = "";

            using (var file = new StreamReader(filename))
            {
                while (!file.EndOfStream)
                {
                    // Trimming lets indented comments and headers match; a blank line fails both
                    // patterns and is skipped.
                    var line = file.ReadLine().Trim();
                    if (line.StartsWith(";")) continue;
                    Match m;

                    // Headers are tried before options, so a line that matches both patterns is
                    // treated as a header.
                    m = Regex.Match(line, _sectionRegex);
                    if (m.Success)
                    {
                        section = m.Groups[1].Value;
                        this.AddSection(section); 
                        continue;
                    }

                    m = Regex.Match(line, _optionRegex);
                    if (m.Success)
                    {
                        var name = m.Groups[1].Value.Trim();
                        var value = m.Groups[2].Value;

                        // Everything from the first ';' onward is dropped, so " 514 ; default"
                        // becomes "514" after the trim below; a value cannot contain ';'.
                        if (value.Contains(';')) // comment
                        {
                            value = value.Substring(0, value.IndexOf(';'));
                        }

                        value = value.Trim();

                        if (!this.HasSection(section)) this.AddSection(section);

                        this.SetOption(section, name, value);
                    }
                }
            }
        }

        public void SetOption(string sectionName, string optionName, string optionValue)
        {
            // Lowercasing means "Port" and "port" write the same entry, so an option that appears
            // twice keeps the last value read.
            sectionName = sectionName.ToLower();
            optionName = optionName.ToLower();

            // AddSection does nothing for an existing section, so this only creates the inner map
            // when it is first needed.
            this.AddSection(sectionName);
            settings[sectionName][optionName] = optionValue;
        }

        public void AddSection(string sectionName)
        {
            sectionName = sectionName.ToLower();
            if (!settings.ContainsKey(sectionName))
                settings.Add(sectionName, new Dictionary<string, string>());
        }

        public bool HasSection(string sectionName)
        {
            return settings.ContainsKey(sectionName.ToLower());
        }

        public Dictionary<string, string> GetSectionValues(string sectionName)
        {
            sectionName = sectionName.ToLower();
            Dictionary<string, string> section;
            // An unknown section returns a new empty map that is not stored, so adding to that map
            // does not change the settings.
            if (!settings.TryGetValue(sectionName, out section))
                section = new Dictionary<string, string>();
            return section;
        }

        public string GetString(string sectionName, string optionName)
        {
            var section = sectionName.ToLower();
            var option = optionName.ToLower();

            if (!HasSection(section))
                throw new Exception(string.Format("IniSettings does not have the section \"{0}\"", sectionName));

            string value;
            if (settings[section].TryGetValue(option, out value))
                return value;
            else
                throw new Exception(string.Format("IniSettings does not have option \"{0}\" in section \"{1}\"", optionName, sectionName));
        }

        public int GetInt(string sectionName, string optionName)
        {
            var sValue = GetString(sectionName, optionName);

            int iValue;
            // int.TryParse fails both for non-numeric text and for values outside the int range,
            // and both cases end in the exception.
            if (int.TryParse(sValue, out iValue))
                return iValue;
            else throw new Exception(string.Format("Option \"{1}\" could not be parsed as integer: \"{0}\"", sValue, optionName));
        }

        public bool GetBool(string sectionName, string optionName)
        {
            // Only 1, 0, true and false are accepted after lowercasing, so "TRUE" works but "yes"
            // throws.
            var sValue = GetString(sectionName, optionName).ToLower();
            switch (sValue)
            {
                case "1":
                case "true":
                    return true;
                case "0":
                case "false":
                    return false;
                default:
                    throw new Exception(string.Format("Option \"{1}\" could not be parsed as boolean: \"{0}\"", sValue, optionName));
            }
        }

        public byte GetByte(string sectionName, string optionName)
        {
            var sValue = GetString(sectionName, optionName);

            byte value;
            // byte.TryParse fails for values such as 256 or -1, which lie outside 0 to 255.
            if (byte.TryParse(sValue, out value))
                return value;
            else throw new Exception(string.Format("Option \"{1}\" could not be parsed as byte: \"{0}\"", sValue, optionName));
        }

        public ushort GetUShort(string sectionName, string optionName)
        {
            var sValue = GetString(sectionName, optionName);

            ushort value;
            if (ushort.TryParse(sValue, out value))
                return value;
            else throw new Exception(string.Format("Option \"{1}\" could not be parsed as unsigned integer: \"{0}\"", sValue, optionName));
        }

        public uint GetUInt(string sectionName, string optionName)
        {
            var sValue = GetString(sectionName, optionName);

            uint value;
            if (uint.TryParse(sValue, out value))
                return value;
            else throw new Exception(string.Format("Option \"{1}\" could not be parsed as unsigned integer: \"{0}\"", sValue, optionName));
        }

        public uint GetHexUInt(string sectionName, string optionName)
        {
            var sValue = GetString(sectionName, optionName);

            // NumberStyles.HexNumber rejects a 0x prefix, so it is removed first; "0x1F" parses as
            // 31. The error message shows the value with the prefix already removed.
            if (sValue.StartsWith("0x") || sValue.StartsWith("0X")) sValue = sValue.Substring(2);

            uint value;
            if (uint.TryParse(sValue, NumberStyles.HexNumber, null, out value))
                return value;
            else throw new Exception(string.Format("Option \"{1}\" could not be parsed as hex unsigned integer: \"{0}\"", sValue, optionName));
        }
    }
}
