/*
 * Packs an IPv4 endpoint into six bytes, the four address bytes followed by the port written with
 * NetworkBitConverter. That prefix lets a byte[] stack over a single UdpLayer carry an address
 * with each datagram. SimpleUdpStack prepends the prefix when transmitting and strips it when
 * receiving. UdpConfiguration holds the bind endpoint and the IsAscii flag that are handed to the
 * UdpLayer.
 */
using System;
using System.Linq;
using System.Net;
using Nordafen.Serialization;

namespace Nordafen.Communications.Udp {
	// http://www.faqs.org/rfcs/rfc768.html
	// http://www.networksorcery.com/enp/protocol/udp.htm
	public static class EndpointConvert {
		/// <summary>
		/// 4 address bytes plus 2 port bytes gives 6.
		/// </summary>
		public const int ByteLength = sizeof( UInt32 ) + sizeof( UInt16 );
		public static Byte[] ToBytes( IPEndPoint ipEndPoint ) {
			// Only an IPv4 address fits the four address bytes.
			if( ipEndPoint.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork ) {
				throw new Exception( "IPEndPoint must be IPv4" );
			}
			var buffer = new Byte[ ByteLength ];
			ipEndPoint.Address.GetAddressBytes().CopyTo( buffer, 0 );
			// The port follows the address at offset 4; IPEndPoint already limits it to 0–65535,
			// so the UInt16 cast keeps its value.
			NetworkBitConverter.GetBytes( (UInt16)ipEndPoint.Port ).CopyTo( buffer, 4 );
			return buffer;
		}
		public static IPEndPoint ToIPEndPoint( Byte[] data, int offset = 0 ) {
			// Six bytes are needed starting at offset; for example, offset 2 requires at least 8
			// bytes.
			if( data.Length < offset + ByteLength ) {
				throw new Exception( "Byte array not long enough" );
			}
			var ipAddressBytes = new Byte[ 4 ];
			Array.Copy( data, offset, ipAddressBytes, 0, ipAddressBytes.Length );
			return new IPEndPoint( new IPAddress( ipAddressBytes ), NetworkBitConverter.ToUInt16( data, offset + 4 ) );
		}
	}

	// A simpler version of the UdpLayer which allows you to transmit a raw buffer plus an
	// IPEndPoint, and receive a raw buffer plus an IPEndPoint
	// This stack does not make sense other than to be at the top of the stack
	public class SimpleUdpStack : CommunicationStack< Byte[] > {

		public UdpLayer UdpLayer { get; private set; }

		public SimpleUdpStack( UdpConfiguration configuration ) {
			this.UdpLayer = new UdpLayer( $"Udp Layer", configuration );
			// Placing the layer below with no existing layer appends it, so the UDP layer is the
			// only layer and therefore the top layer of this byte[] stack.
			AddLayer( this.UdpLayer, Placement.Below, null );
		}
		public void TransmitWithAddress( IPEndPoint remoteIpEndpoint, Byte[] message ) {
			// A null endpoint or null payload is ignored without any error.
			if( message == null || remoteIpEndpoint == null ) { return; }
			// The frame is the endpoint prefix followed by the payload; for example, a 10-byte
			// payload becomes a 16-byte queued message.
			var sendBuffer = EndpointConvert.ToBytes( remoteIpEndpoint )
				.Concat( message )
				.ToArray();
			Transmit( sendBuffer );
		}
		public void TransmitWithAddress( IPAddress ipAddress, Int32 port, Byte[] message ) {
			TransmitWithAddress( new IPEndPoint(ipAddress, port), message );
		}
		public Byte[] ReceiveWithAddress( out IPEndPoint remoteIpEndpoint ) {
			remoteIpEndpoint = null;
			var message = ReceiveCasted();
			// A message needs at least one payload byte after the six-byte prefix. A shorter
			// message is still removed from the receive queue, but null is returned and the
			// endpoint stays null.
			if( message == null || message.Length < ( EndpointConvert.ByteLength + 1 ) ) { return null; }
			remoteIpEndpoint = EndpointConvert.ToIPEndPoint( message );
			// The payload is everything after the prefix; for example, 16 bytes in gives 10 bytes
			// out.
			var newMsg = new Byte[ message.Length - EndpointConvert.ByteLength ];
			Array.Copy( message, EndpointConvert.ByteLength, newMsg, 0, newMsg.Length );
			return newMsg;
		}
	}

	public class UdpConfiguration {

		public Boolean IsAscii { get; private set; }

		private readonly IPEndPoint _bindIpEndpoint;

		public String BindIp => _bindIpEndpoint.Address.ToString();
		public Int32 BindPort => _bindIpEndpoint.Port;
		public IPEndPoint BindIpEndPoint => _bindIpEndpoint;

		public UdpConfiguration( IPEndPoint bindIpEndpoint, Boolean isAscii ) {
			_bindIpEndpoint = bindIpEndpoint;
			IsAscii = isAscii;
		}
		/// <summary>
		/// IPAddress.Parse throws on a malformed address string.
		/// </summary>
		public UdpConfiguration( String bindIp, Int32 bindPort, Boolean isAscii )
			: this( new IPEndPoint( IPAddress.Parse( bindIp ), bindPort ), isAscii ) { }
		public UdpConfiguration( IPAddress ip, Int32 bindPort, Boolean isAscii )
			: this( new IPEndPoint( ip, bindPort ), isAscii ) { }
	}
}
