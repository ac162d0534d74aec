using System.Text;

using Nordafen.RadioLib.Addressing;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Dip
{
  /// <summary>
  /// Class that sends a call request carrying an international-5 text message. If
  /// you want to send raw bytes (binary), use <see cref="DataMessage"/>.
  /// </summary>
  public class TextMessage : CallRequest
  {
    /// <summary>
    /// The maximum number of characters in a text message.
    /// </summary>
    public const int MAX_TEXT_LENGTH = 100;

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="callId">the effective call ID for the communiation</param>
    /// <param name="fromAddress">the source MPT-1327 address that originates the call request</param>
    /// <param name="toAddress">the destination MPT-1327 address, which can be an individual or group id.</param>
    /// <param name="text">the text that you want to send.</param>
    public TextMessage(int callId, Mpt1327Address fromAddress, Mpt1327Address toAddress, string text)
      : base(CallType.Ascii, callId, fromAddress, toAddress, null, 0, 0)
    {
      // The limit applies to characters, checked before conversion to bytes; the constructor that
      // takes bytes does no length check.
      if (text.Length > MAX_TEXT_LENGTH)
      {
        throw new DipException(DipError.General, "Text message is too long");
      }

      // This is set after the base constructor has run with null data, so the text replaces it.
      _data = Conversions.ToBytes(text);
    }

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="callId">the effective call ID for the communiation</param>
    /// <param name="fromAddress">the source MPT-1327 address that originates the call request</param>
    /// <param name="toAddress">the destination MPT-1327 address, which can be an individual or group id.</param>
    /// <param name="data">the text data that you want to send.</param>
    /// <param name="maxTime">the maximum amount of time to spend connecting to the end before erroring.</param>
    /// <param name="priority">the priority of this transaction relative to other transactions.</param>
    public TextMessage(int callId, Mpt1327Address fromAddress, Mpt1327Address toAddress, byte[] data, int maxTime, int priority)
      : base(CallType.Ascii, callId, fromAddress, toAddress, data, maxTime, priority)
    {
    }

    /// <summary>
    /// The text of the message.
    /// </summary>
    public string Text
    {
      get
      {
        // A message built with null data reads back as an empty string instead of throwing.
        if (_data != null)
        {
          return Conversions.ToString(_data, 0);
        }

        return "";
      }
    }

    public override string Description()
    {
      return string.Format("Text Message: Call ID={0}, From={1}, To={2}, Text={3}",
        this.CallId, this.FromAddress, this.ToAddress, this.Text);
    }

  }
}
