using System;

using Nordafen.Common.Communications;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Dip
{
  public class DipLayerConfiguration
  {
    private Mpt1327Address _loginAddress;

    public Mpt1327Address LoginAddress
    {
      get
      {
        return _loginAddress;
      }
    }

    public DipLayerConfiguration(Mpt1327Address loginAddress)
    {
      _loginAddress = loginAddress;
    }
  }

  /// <summary>
  /// The communication layer that knows how to handle Dip messages.
  /// It currently only implements a subset of the protocol.
  /// </summary>
  public class DipLayer: CommunicationLayer<DipMessage>
  {
    /// <summary>
    /// These are milliseconds, added to DateTime.Now to schedule the next attempt.
    /// </summary>
    private const int LOGIN_RETRY_INTERVAL = 3000; // must be non-zero to trigger periodic handling
    private const int KEEP_ALIVE_INTERVAL = 10000; // must be non-zero to trigger periodic handling
    /// <summary>
    /// A frame that reaches this many bytes without a line feed puts the reader into idle until the
    /// next line feed.
    /// </summary>
    private const int MAX_MSG_SIZE = 1024;

    private DateTime _nextLoginAttempt;
    private DateTime _nextKeepAlive;
    private DipLayerConfiguration _configuration;
    private int _currentCallId;
    private byte[] _readBuffer = new byte[MAX_MSG_SIZE];
    private int _bytesRead;
    private bool _readIdle;
    private char[] _escaped = new char[2];

    /// <summary>
    /// Constructor for DipLayer.
    /// </summary>
    public DipLayer(DipLayerConfiguration configuration):
      base("DIP Layer")
    {
      _configuration = configuration;
    }

    /// <summary>
    /// Property that allocates unique call IDs.
    /// </summary>
    public int NextCallId
    {
      get
      {
        int result;

        lock (this)
        {
          // Ids step by 2 and wrap back to 2, so they are always even and between 2 and 32766;
          // after 32766 the next sum is 32768, which resets to 2.
          _currentCallId += 2; // position of next tx call id in stack
          if (_currentCallId > 32767)
          {
            _currentCallId = 2;
          }
          result = _currentCallId;
        }

        return result;
      }
    }

    /// <summary>
    /// Handle change in connection state of the underlying communication layer.
    /// </summary>
    /// <param name="isConnected">true if the lower layer has connect, false if not</param>
    public override void LowerLayerConnectedHasChanged(bool isConnected)
    {
      if (isConnected)
      {
        // now can try to connect to the application layer
        _nextLoginAttempt = DateTime.Now;
      }
      else
      {
        IsConnected = false;
      }
    }

    public override void OnStart()
    {
      return;
    }

    public override void OnPeriodic()
    {
      // retry login every 3 seconds if the lower layer is up but we haven't found the application layer yet
      if (LowerLayer.IsConnected && !IsConnected && DateTime.Now >= _nextLoginAttempt)
      {
        var loginRequest = new LoginRequest(_configuration.LoginAddress);
        TransmitMessage(loginRequest);
        _nextLoginAttempt = DateTime.Now.AddMilliseconds(LOGIN_RETRY_INTERVAL);
      }

      // send keep alive if connected
      if (IsConnected && DateTime.Now >= _nextKeepAlive)
      {
        var keepAlive = new Keepalive();
        TransmitMessage(keepAlive);
        _nextKeepAlive = DateTime.Now.AddMilliseconds(KEEP_ALIVE_INTERVAL);
      }
    }

    public override void OnFinish()
    {
      return;
    }

    public override TransmitResult TransmitRawData(byte[] buffer)
    {
      return SendRawDataDown(buffer);
    }

    /// <summary>
    /// Send a DIP messsage to the Application layer.
    /// </summary>
    /// <param name="dipMessage">the message to send, which we auto format into bytes before sending.</param>
    /// <returns>the response from the lower layer when attempting to send the bytes.</returns>
    public override TransmitResult TransmitMessage(DipMessage dipMessage)
    {
      byte[] buffer = null;
      TransmitResult result;

      // Every outgoing call request is stamped with the configured login address and a fresh call
      // id, overwriting whatever the caller set.
      if (dipMessage is CallRequest)
      {
        (dipMessage as CallRequest).FromAddress = _configuration.LoginAddress;
        (dipMessage as CallRequest).CallId = NextCallId;
      }

      try
      {
        buffer = dipMessage.Format();

        // Keepalives are left out of the debug log because one is sent every 10 seconds.
        if (!(dipMessage is Keepalive))
        {
          DebugMessage(String.Format("-> {0}", dipMessage.Description()));
        }
      }
      catch (DipException e)
      {
        DebugMessage(String.Format("Failed to format DIP message: {0}", e.Message));
        // A formatting failure is reported as InvalidMessage and nothing is sent down.
        return TransmitResult.InvalidMessage;
      }

      result = SendRawDataDown(buffer);

      return result;
    }

    public override void HandleReceivedRawData(byte[] buffer)
    {
      // The stream is framed by line feeds; bytes build up across calls until a line feed
      // completes a message.
      foreach (byte b in buffer)
      {
        if (_readIdle == true)
        {
          // skip to EOR
          if (b == 0x0a)
          {
            _readIdle = false;
            _bytesRead = 0;
          }

          continue;
        }

        if (b == 0x0a)  // LF - end of message
        {
          // Empty frames, such as consecutive line feeds, are dropped without parsing.
          if (_bytesRead > 0)
          {
            DipMessage message = null;

            try
            {
              message = DipMessage.Parse(_readBuffer, _bytesRead, 0);
            }
            catch (DipException e)
            {
              // A frame that fails to parse is logged and dropped, and reading carries on with the
              // next frame.
              DebugMessage(String.Format("Failed to parse DIP message: {0}", e.Message));
            }

            if (message != null)
            {
              HandleReceivedMessage(message);
            }
          }

          // The reset happens whether or not parsing worked, so one bad frame does not corrupt the
          // next one.
          _bytesRead = 0;
        }
        else
        {
          _readBuffer[_bytesRead++] = b;
        }

        if (_bytesRead >= MAX_MSG_SIZE)
        {
          // Woah - this buffer is too big and we must be out of sync with the radio - go into an idle state until we see the next EOR
          _readIdle = true;
        }

      }
    }

    protected override void HandleReceivedMessage(DipMessage dipMessage)
    {
      if (!(dipMessage is Keepalive))
      {
        DebugMessage(String.Format("<- {0}", dipMessage.Description()));
      }

      if (dipMessage is LoginResponse)
      {
        var loginResponse = dipMessage as LoginResponse;

        // AlreadyConnected counts as a successful login, so a server-side session that is still
        // open is reused.
        if (loginResponse.Result == LoginResult.OK || loginResponse.Result == LoginResult.AlreadyConnected)
        {
          IsConnected = true;
        }
        else
        {
          DebugMessage(String.Format("Failed to login (code={0})", loginResponse.Result));
        }
      }
      else if (dipMessage is Keepalive)
      {
        // We may be keeping an eye on these - might use for connection timeout. Currently just ignore
      }
      else if (dipMessage is CallRequest)
      {
        // Must ack (response says success) so that radio can do its normal Dip handshake - e.g. to leave the MMT/radio mode that we have entered.
        var ackCallRequest = dipMessage as CallRequest;
        // The acknowledgement goes out before the message is passed up, so the radio's handshake
        // does not wait on upper-layer handling.
        var callResult = new CallResult(ackCallRequest.CallId, CloseReason.Complete);
        TransmitMessage(callResult);

        SendMessageUp(dipMessage);
      }
      else if (dipMessage is CallResult)
      {
        SendMessageUp(dipMessage);
      }
      else
      {
        SendMessageUp(dipMessage);
      }

    }
  }
}
