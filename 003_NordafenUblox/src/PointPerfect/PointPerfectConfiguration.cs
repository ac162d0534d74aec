/*
 * Holds the settings PointPerfectClient connects with. They are either entered and checked by
 * AssertValid or filled by FromUCenterConfig from a u-center JSON export. The import takes the
 * host and credentials from the file's MQTT section and works out from its subscription topics
 * which correction sources the account offers.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Nordafen.Ublox.PointPerfect
{
    /// <summary>
    /// Credentials and choices for the PointPerfect MQTT service; stored inside the application
    /// configuration file.
    /// </summary>
    public class PointPerfectConfiguration
    {
        public string DeviceName { get; set; }
        /// <summary>
        /// May hold "host:port". PointPerfectClient splits off the port and otherwise connects on
        /// 8883.
        /// </summary>
        public string Hostname { get; set; } = "pp.services.u-blox.com";
        public string ClientID { get; set; }
        public string ClientKey { get; set; }
        public string ClientCert { get; set; }
        /// <summary>
        /// "ip" or "lband".
        /// </summary>
        public string CorrectionsSource { get; set; } = "ip";
        /// <summary>
        /// "ip", "lband", or any other text for both.
        /// </summary>
        public string SupportedCorrections { get; set; } = "ip+lband";

        /// <summary>
        /// Throws on the first missing or invalid field, in the order below, so only one problem is
        /// reported per call.
        /// </summary>
        public void AssertValid()
        {
            if (string.IsNullOrWhiteSpace(Hostname))
                throw new Exception("A PointPerfect hostname must be entered.");
            if (string.IsNullOrWhiteSpace(ClientID))
                throw new Exception("A PointPerfect client ID must be entered.");
            if (string.IsNullOrWhiteSpace(ClientKey))
                throw new Exception("A PointPerfect client key must be entered.");
            if (string.IsNullOrWhiteSpace(ClientCert))
                throw new Exception("A PointPerfect client certificate must be entered.");
            if (CorrectionsSource != "ip" && CorrectionsSource != "lband")
                throw new Exception("An augmentations source (ip or lband) must be selected.");
        }

        /// <summary>
        /// Reads the JSON configuration file that u-center exports for a PointPerfect thing:
        /// MQTT.Connectivity (ServerURI, ClientCredentials ClientID/Key/Cert) and
        /// MQTT.Subscriptions (Key.KeyTopics, Data.DataTopics).
        /// </summary>
        public static PointPerfectConfiguration FromUCenterConfig(string filename)
        {
            // A missing MQTT section, server URI or credentials block throws. Missing
            // Subscriptions or topic lists simply give no topics.
            var mqtt = JObject.Parse(File.ReadAllText(filename))["MQTT"]
                ?? throw new Exception("The file holds no MQTT section.");
            var connectivity = mqtt["Connectivity"];
            var credentials = connectivity?["ClientCredentials"];
            var uri = (string)connectivity?["ServerURI"];
            if (credentials == null || string.IsNullOrEmpty(uri))
                throw new Exception("The file holds no MQTT server or client credentials.");

            var topics = (mqtt["Subscriptions"]?["Key"]?["KeyTopics"]?.Values<string>() ?? Enumerable.Empty<string>())
                .Concat(mqtt["Subscriptions"]?["Data"]?["DataTopics"]?.Values<string>() ?? Enumerable.Empty<string>()).ToList();
            // A source counts as offered when any topic ends with its suffix or starts with its
            // prefix, e.g. "/pp/ip/eu" or a key topic ending in "/ip".
            bool ip = topics.Any(t => t.EndsWith("/ip") || t.StartsWith("/pp/ip/"));
            bool lband = topics.Any(t => t.EndsWith("/Lb") || t.StartsWith("/pp/Lb/"));

            var ppc = new PointPerfectConfiguration();
            // Device name is the file name without folder or extension.
            ppc.DeviceName = Path.GetFileNameWithoutExtension(filename);
            ppc.Hostname = uri.Contains("://") ? new Uri(uri).Host : uri.Split(':')[0];
            ppc.ClientID = (string)credentials["ClientID"];
            ppc.ClientKey = (string)credentials["Key"];
            ppc.ClientCert = (string)credentials["Cert"];
            // Both sources found, or neither, gives "ip+lband". Otherwise the one that was found.
            ppc.SupportedCorrections = ip == lband ? "ip+lband" : ip ? "ip" : "lband";
            // IP is chosen unless the topics show L-band alone: ip only gives "ip", lband only
            // gives "lband", and both or neither give "ip".
            ppc.CorrectionsSource = ip || !lband ? "ip" : "lband";
            return ppc;
        }
    }
}
