using System;
using System.Collections.Generic;

using Nordafen.Common.Communications;
using Nordafen.Common.ParseFormat;
using Nordafen.RadioLib.Mototrbo.Xcmp;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
  /// <summary>
  /// The communication layer that carries XCMP messages over an XNL connection to the radio
  /// (the XNL master). It logs in (master status, auth key, connection request) before it
  /// reports itself connected, wraps each XCMP message in an XNL data message, acknowledges the
  /// data messages it receives and hands their XCMP payload up.
  /// On the byte stream each XNL message is preceded by its length (2 bytes, big-endian).
  /// </summary>
  public class XnlLayer: CommunicationLayer<XcmpMessage>
  {
    /// <summary>
    /// These are milliseconds, added to DateTime.Now to schedule the next attempt.
    /// </summary>
    private const int LOGIN_RETRY_INTERVAL = 3000;
    private const int ACK_TIMEOUT = 2000;
    private const int LENGTH_PREFIX = 2;

    private XnlConfiguration _configuration;
    private DateTime _nextLoginAttempt;
    private int _masterAddress = -1;
    private int _xnlAddress;
    private byte _transactionIdBase;
    private byte _transactionCount;
    private int _awaitedAckId = -1;
    private DateTime _ackDeadline;
    private List<byte> _readBuffer = new List<byte>();

    /// <summary>
    /// Constructor for XnlLayer.
    /// </summary>
    public XnlLayer(XnlConfiguration configuration):
      base("XNL Layer")
    {
      _configuration = configuration;
    }

    /// <summary>
    /// Handle change in connection state of the underlying communication layer.
    /// </summary>
    public override void LowerLayerConnectedHasChanged(bool isConnected)
    {
      _readBuffer.Clear();
      _masterAddress = -1;
      _awaitedAckId = -1;
      // The master announces itself on connection; it is asked only if it has not by then.
      _nextLoginAttempt = DateTime.Now.AddMilliseconds(LOGIN_RETRY_INTERVAL);

      if (!isConnected)
      {
        IsConnected = false;
      }
    }

    public override void OnPeriodic()
    {
      if (LowerLayer.IsConnected && !IsConnected && DateTime.Now >= _nextLoginAttempt)
      {
        _nextLoginAttempt = DateTime.Now.AddMilliseconds(LOGIN_RETRY_INTERVAL);

        if (_masterAddress < 0)
          SendXnl(new XnlDeviceMasterQuery());
        else
          SendXnl(new XnlAuthKeyRequest(_masterAddress));
      }

      // A data message the radio never acknowledged is given up, so the queue moves on.
      if (_awaitedAckId >= 0 && DateTime.Now >= _ackDeadline)
      {
        DebugMessage(String.Format("No acknowledgement for data message #{0}", _awaitedAckId));
        _awaitedAckId = -1;
      }
    }

    public override TransmitResult TransmitRawData(byte[] buffer)
    {
      return SendRawDataDown(buffer);
    }

    /// <summary>
    /// Send an XCMP message to the radio in an XNL data message.
    /// </summary>
    public override TransmitResult TransmitMessage(XcmpMessage xcmpMessage)
    {
      if (!IsConnected)
        return TransmitResult.NotConnected;

      // One data message at a time: the next waits for the radio's acknowledgement.
      if (_awaitedAckId >= 0)
        return TransmitResult.Throttled;

      byte[] payload;

      try
      {
        payload = xcmpMessage.Format();
      }
      catch (Exception e)
      {
        DebugMessage(String.Format("Failed to format XCMP message: {0}", e.Message));
        return TransmitResult.InvalidMessage;
      }

      DebugMessage(String.Format("-> {0}", xcmpMessage.Description()));

      int transactionId = (_transactionIdBase << 8) | _transactionCount++;
      TransmitResult result = SendXnl(new XnlDataMsg(0, _masterAddress, _xnlAddress, transactionId, payload));

      if (result == TransmitResult.Success)
      {
        _awaitedAckId = transactionId;
        _ackDeadline = DateTime.Now.AddMilliseconds(ACK_TIMEOUT);
      }

      return result;
    }

    private TransmitResult SendXnl(XnlMessage xnlMessage)
    {
      byte[] xnl = xnlMessage.Format();
      byte[] buffer = new byte[LENGTH_PREFIX + xnl.Length];

      NetworkBitConverter.GetBytes((ushort)xnl.Length).CopyTo(buffer, 0);
      xnl.CopyTo(buffer, LENGTH_PREFIX);

      return SendRawDataDown(buffer);
    }

    /// <summary>
    /// Collects the byte stream and handles each complete XNL message in it.
    /// </summary>
    public override void HandleReceivedRawData(byte[] buffer)
    {
      _readBuffer.AddRange(buffer);

      while (_readBuffer.Count >= LENGTH_PREFIX)
      {
        int length = (_readBuffer[0] << 8) | _readBuffer[1];

        if (_readBuffer.Count < LENGTH_PREFIX + length)
          break;

        byte[] xnl = _readBuffer.GetRange(LENGTH_PREFIX, length).ToArray();
        _readBuffer.RemoveRange(0, LENGTH_PREFIX + length);

        try
        {
          HandleXnlMessage(XnlMessage.Parse(xnl, 0));
        }
        catch (Exception e)
        {
          // The radio also sends XCMP broadcasts this library cannot parse; they are dropped.
          DebugMessage(String.Format("Failed to handle XNL message: {0}", e.Message));
        }
      }
    }

    private void HandleXnlMessage(XnlMessage message)
    {
      if (message is XnlMasterStatusBrdcst)
      {
        _masterAddress = message.SourceAddress;

        if (!IsConnected)
        {
          SendXnl(new XnlAuthKeyRequest(_masterAddress));
          _nextLoginAttempt = DateTime.Now.AddMilliseconds(LOGIN_RETRY_INTERVAL);
        }
      }
      else if (message is XnlAuthKeyReply)
      {
        var reply = message as XnlAuthKeyReply;

        // The code base holds no authentication key, so the seed goes back as it came.
        SendXnl(new XnlConnRequest(_masterAddress, reply.TempAddress, _configuration.XnlDeviceType, reply.Data1, reply.Data2));
      }
      else if (message is XnlConnReply)
      {
        var reply = message as XnlConnReply;

        if (reply.ResultCode == XnlResultCode.Success)
        {
          _xnlAddress = reply.XnlAddress;
          _transactionIdBase = reply.TransactionIdBase;
          IsConnected = true;
        }
        else
        {
          DebugMessage("XNL connection refused by the radio");
        }
      }
      else if (message is XnlDataMsgAck)
      {
        if (message.TransactionId == _awaitedAckId)
          _awaitedAckId = -1;
      }
      else if (message is XnlDataMsg)
      {
        SendXnl(new XnlDataMsgAck(message.RolloverCounter, message.SourceAddress, _xnlAddress, message.TransactionId));

        XcmpMessage xcmpMessage = XcmpMessage.Parse((message as XnlDataMsg).Payload, 0);
        HandleReceivedMessage(xcmpMessage);
      }
    }

    protected override void HandleReceivedMessage(XcmpMessage xcmpMessage)
    {
      DebugMessage(String.Format("<- {0}", xcmpMessage.Description()));
      SendMessageUp(xcmpMessage);
    }
  }
}
