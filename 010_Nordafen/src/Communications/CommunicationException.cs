/*
 * Exception that carries a CommunicationError code with its message; the one-argument form uses
 * CommunicationError.General, and every constructor leads to the three-argument one that stores
 * Error.
 */
using System;

namespace Nordafen.Communications {
	public class CommunicationException : Exception {

		public CommunicationError Error { get; private set; }

		public CommunicationException( string message ) : this( CommunicationError.General, message, null ) {
		}

		public CommunicationException( CommunicationError error, string message ) : this(error, message, null) {
		}

		public CommunicationException( CommunicationError error, string message, Exception innerException ) : base( message, innerException ) {
			Error = error;
		}
	}
}
