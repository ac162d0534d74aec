namespace Nordafen.RadioLib.Addressing
{
	// Define the common interface that all radio addresses must implement.
	public interface IRadioAddress
	{
		/// <summary>
		/// Returns the text placed in outgoing command payloads.
		/// </summary>
		string Format();
	}
}
