using System.Net;
using Nordafen.Extensions;
using Nordafen.Serialization.Json;
using Newtonsoft.Json;
using Xunit;

namespace Nordafen.Tests.Core
{
    public class JsonConverterTests
    {
        public enum Mode { Off = 0, Rover = 1, Base = 2 }

        public class Settings
        {
            public IPEndPoint Peer { get; set; }

            [JsonConverter(typeof(StringEnumConverterWithDefault<Mode>), Mode.Rover)]
            public Mode Mode { get; set; }
        }

        [Fact]
        public void EndpointsAndEnumsRoundTripAndUnknownEnumsFallBack()
        {
            var settings = new JsonSerializerSettings { Converters = { new IPAddressConverter(), new IPEndPointConverter() } };
            var json = JsonConvert.SerializeObject(new Settings { Peer = new IPEndPoint(IPAddress.Parse("10.1.2.3"), 2101), Mode = Mode.Base }, settings);
            Assert.Equal("{\"Peer\":{\"Address\":\"10.1.2.3\",\"Port\":2101},\"Mode\":\"Base\"}", json);

            var back = JsonConvert.DeserializeObject<Settings>(json, settings);
            Assert.Equal(new IPEndPoint(IPAddress.Parse("10.1.2.3"), 2101), back.Peer);
            Assert.Equal(Mode.Base, back.Mode);
            Assert.Equal(Mode.Rover, JsonConvert.DeserializeObject<Settings>("{\"Mode\":\"bogus\"}").Mode);
            Assert.Equal(Mode.Base, JsonConvert.DeserializeObject<Settings>("{\"Mode\":2}").Mode);
            Assert.Equal(Mode.Rover, JsonConvert.DeserializeObject<Settings>("{\"Mode\":7}").Mode);
        }

        [Fact]
        public void HexAndDirectStringsRoundTrip()
        {
            byte[] bytes = { 0x00, 0x0A, 0xFF, 0x80 };
            Assert.Equal("0AFF80", bytes.ToHexString(1));
            Assert.Equal(bytes, bytes.ToHexString().ToBytesFromHex());
            Assert.Equal(bytes, bytes.ToStringDirect().ToBytesDirect());
        }
    }
}
