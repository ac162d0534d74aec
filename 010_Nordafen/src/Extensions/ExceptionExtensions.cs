/*
 * Reduces an exception to one message string, flattening nested AggregateExceptions and joining
 * their inner messages with commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Extensions {
	public static class ExceptionExtensions {
		public static IEnumerable<Exception> GetAll( this AggregateException ae ) { return ae.Flatten().InnerExceptions; }
		public static String GetFlattenedMessage( this Exception ex ) {
			if( ex is AggregateException ) {
				var aex = (AggregateException)ex;
				var exs = aex.Flatten().InnerExceptions;
				switch( exs.Count ) {
					// With no inner exceptions, the result falls back to the aggregate's own
					// message.
					case 0:
						break;
					case 1:
						return exs[0].Message;
					default:
						return String.Join( ", ", exs.Select( x => x.Message ) );
				}
			}
			return ex.Message;
		}
	}
}
