using System.Linq;

using Nordafen.RadioLib.Addressing;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Dip
{
  /// <summary>
  /// Class that sends a call request carrying arbitrary bytes. This is also
  /// used to receive a data message from the radio system.
  /// </summary>
  public class DataMessage : CallRequest
  {
    /// <summary>
    /// The bytes to send to the radio to see if it is alive.
    /// </summary>
    public static readonly byte[] RadioPingBytes =
    {
      0x02, 0x10, 0x06
    };

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="callId">the effective call ID for the communiation</param>
    /// <param name="fromAddress">the source MPT-1327 address that originates the call request</param>
    /// <param name="toAddress">the destination MPT-1327 address, which can be an individual or group id.</param>
    /// <param name="data">the data that you want to send.</param>
    public DataMessage(int callId, Mpt1327Address fromAddress, Mpt1327Address toAddress, byte[] data)
      : base(CallType.Binary, callId, fromAddress, toAddress, null, 0, 0)
    {
      // Only this constructor enforces the 88-byte limit; the constructor that also takes maxTime
      // and priority passes its data through unchecked.
      if (data.Length > 88)
      {
        throw new DipException(DipError.General, "Data message is too long");
      }

      // The caller's array is kept by reference, so later changes to it alter what gets sent.
      _data = data;
    }

    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="callId">the effective call ID for the communiation</param>
    /// <param name="fromAddress">the source MPT-1327 address that originates the call request</param>
    /// <param name="toAddress">the destination MPT-1327 address, which can be an individual or group id.</param>
    /// <param name="data">the data that you want to send.</param>
    /// <param name="maxTime">the maximum amount of time to spend connecting to the end before erroring.</param>
    /// <param name="priority">the priority of this transaction relative to other transactions.</param>
    public DataMessage(int callId, Mpt1327Address fromAddress, Mpt1327Address toAddress, byte[] data, int maxTime, int priority)
      : base(CallType.Binary, callId, fromAddress, toAddress, data, maxTime, priority)
    {

    }

    /// <summary>
    /// Get a string that describes this message.
    /// </summary>
    public override string Description()
    {
      // Data is shown as hex because it is arbitrary binary, unlike TextMessage which shows it as
      // text.
      return string.Format("Data Message: Call ID={0}, From={1}, To={2}, Data={3}",
        this.CallId, this.FromAddress, this.ToAddress, Conversions.ToHexString(_data, 0, false));
    }
  }

}
