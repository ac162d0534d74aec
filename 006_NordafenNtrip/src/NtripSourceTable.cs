/*
 * Turns source table rows into objects. NtripSourceTable.Parse splits each line on ';', and the
 * first field selects STR, CAS or NET. The matching Parse method reads fields at fixed positions
 * from index 1. Rows with any other first field, blank lines included, are skipped. A failure on a
 * row, from too few fields or a bad number, is rethrown wrapped with that row's text, and parsing
 * stops there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nordafen.Ntrip
{
    /// <summary>
    /// Each value is the character code of a letter in a row's authentication field, so Parse can
    /// cast the field's first character straight to this type. A letter not listed gives an unnamed
    /// value rather than an error.
    /// </summary>
    public enum NtripAuthentication : byte
    {
        None = (byte) 'N',
        Basic = (byte) 'B',
        Digest = (byte) 'D'
    }

    public class NtripCaster
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Identifier { get; set; }
        public string Operator { get; set; }
        public bool NmeaCapable { get; set; }
        public string Country { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string FallbackHost { get; set; }
        public int FallbackPort { get; set; }

        public override string ToString()
        {
            return "NtripCaster " + Identifier;
        }

        /// <summary>
        /// Needs at least 11 parts, with index 0 being the CAS tag. Fewer parts throw
        /// IndexOutOfRangeException, and extra parts are ignored. Coordinates parse with the
        /// invariant culture, so "." is the decimal point. NmeaCapable is true only for exactly
        /// "1".
        /// </summary>
        public static NtripCaster Parse(string[] parts)
        {
            var toReturn = new NtripCaster();

            var i = 1;

            toReturn.Host = parts[i++];
            toReturn.Port = int.Parse(parts[i++]);
            toReturn.Identifier = parts[i++];
            toReturn.Operator = parts[i++];
            toReturn.NmeaCapable = parts[i++] == "1";
            toReturn.Country = parts[i++];
            toReturn.Latitude = double.Parse(parts[i++], CultureInfo.InvariantCulture);
            toReturn.Longitude = double.Parse(parts[i++], CultureInfo.InvariantCulture);
            toReturn.FallbackHost = parts[i++];
            toReturn.FallbackPort = int.Parse(parts[i++]);

            return toReturn;
        }
    }

    public class NtripDataStream
    {
        public string MountPoint { get; set; }
        public string Identifier { get; set; }
        public string Format { get; set; }
        public string FormatDetails { get; set; }
        public int Carrier { get; set; }
        public string NavSystem { get; set; }
        public string Network { get; set; }
        public string Country { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public bool MustSendNmea { get; set; }
        public bool NetworkedSolution { get; set; }
        public string Generator { get; set; }
        public string CompressionAlgorithm { get; set; }
        public NtripAuthentication Authentication { get; set; }
        public bool Fee { get; set; }
        public int Bitrate { get; set; }

        public override string ToString()
        {
            return "NtripDataStream " + Identifier;
        }

        /// <summary>
        /// Reads 17 fields after the STR tag, so a row needs at least 18 parts. MustSendNmea and
        /// NetworkedSolution are true only for exactly "1", and Fee only for "Y". An empty
        /// authentication field throws when its first character is read.
        /// </summary>
        public static NtripDataStream Parse(string[] parts)
        {
            var toReturn = new NtripDataStream();

            var i = 1;
            toReturn.MountPoint = parts[i++];
            toReturn.Identifier = parts[i++];
            toReturn.Format = parts[i++];
            toReturn.FormatDetails = parts[i++];
            toReturn.Carrier = int.Parse(parts[i++]);
            toReturn.NavSystem = parts[i++];
            toReturn.Network = parts[i++];
            toReturn.Country = parts[i++];
            toReturn.Latitude = double.Parse(parts[i++], CultureInfo.InvariantCulture);
            toReturn.Longitude = double.Parse(parts[i++], CultureInfo.InvariantCulture);
            toReturn.MustSendNmea = parts[i++] == "1";
            toReturn.NetworkedSolution = parts[i++] == "1";
            toReturn.Generator = parts[i++];
            toReturn.CompressionAlgorithm = parts[i++];
            toReturn.Authentication = (NtripAuthentication) (byte) parts[i++][0];
            toReturn.Fee = parts[i++] == "Y";
            toReturn.Bitrate = int.Parse(parts[i++]);

            return toReturn;
        }
    }

    public class NtripNetwork
    {
        public string Identifier { get; set; }
        public string Operator { get; set; }
        public NtripAuthentication Authentication { get; set; }
        public bool Fee { get; set; }
        public string NetworkInformationAddress { get; set; }
        public string StreamInformationAddress { get; set; }
        public string RegistrationAddress { get; set; }

        public override string ToString()
        {
            return "NtripNetwork - " + NetworkInformationAddress;
        }

        /// <summary>
        /// Reads 7 fields after the NET tag, so a row needs 8 parts. E.g. "NET;A;B;B;N;x;y;z" gives
        /// Basic authentication and Fee false.
        /// </summary>
        public static NtripNetwork Parse(string[] parts)
        {
            var toReturn = new NtripNetwork();

            var i = 1;
            toReturn.Identifier = parts[i++];
            toReturn.Operator = parts[i++];
            toReturn.Authentication = (NtripAuthentication) (byte) parts[i++][0];
            toReturn.Fee = parts[i++] == "Y";
            toReturn.NetworkInformationAddress = parts[i++];
            toReturn.StreamInformationAddress = parts[i++];
            toReturn.RegistrationAddress = parts[i++];

            return toReturn;
        }
    }

    public class NtripSourceTable
    {
        /// <summary>
        /// Caster and Network hold the last CAS and NET row and stay null if none appear.
        /// DataStreams keeps STR rows in input order.
        /// </summary>
        public NtripCaster Caster { get; private set; }
        public NtripNetwork Network { get; private set; }

        public List<NtripDataStream> DataStreams { get; } = new List<NtripDataStream>();

        /// <summary>
        /// The lines are enumerated here, so a lazy sequence such as ReadSourceTable's Skip is
        /// evaluated only during this call.
        /// </summary>
        public static NtripSourceTable Parse(IEnumerable<string> lines)
        {
            var toReturn = new NtripSourceTable();

            foreach (var line in lines)
            {
                var parts = line.Split(';');

                try
                {
                    // Tags are matched case-sensitively.
                    switch (parts[0])
                    {
                        case "STR":
                            toReturn.DataStreams.Add(NtripDataStream.Parse(parts));
                            break;
                        case "CAS":
                            toReturn.Caster = NtripCaster.Parse(parts);
                            break;
                        case "NET":
                            toReturn.Network = NtripNetwork.Parse(parts);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception keeps the cause, e.g. a FormatException from a bad
                    // number or an IndexOutOfRangeException from a short row.
                    throw new Exception("Failed to parse entry: " + line, ex);
                }
            }

            return toReturn;
        }
    }
}
