/*
 * Abstract base for DIP messages: each subclass describes itself and adds its fields to a private
 * list through AddField, in the order they are added.
 */
using System.Collections.Generic;
using Nordafen.Common;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Dip
{
	public abstract class DipMessage
	{
		private List<string> _fields;

		public DipMessage()
		{
			// Always an empty list of fields at construction.
			_fields = new List<string>();
		}

		public abstract string Description();

		protected void AddField(string field)
		{
			_fields.Add(field);
		}

		protected abstract void FormatFields();
	}
}
