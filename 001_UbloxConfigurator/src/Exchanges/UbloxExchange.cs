/*
 * Runs one configuration session with a u-blox receiver over a serial port, reporting progress and
 * checking cancellation through a process master. Run opens the port and finds a working baud
 * rate, then hands over to the subclass's DoExchange. Any exception ends the session with
 * ProcessComplete(false, message), and the port is disposed in a finally block. Serial events push
 * parsed UBX messages into a concurrent queue, which the SendAndReceive methods drain while
 * waiting for a matching reply. They also flag NMEA text, so baud detection succeeds on NMEA-only
 * output too. Helpers switch port output to UBX only and back to UBX plus NMEA around the
 * transfer.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

using Nordafen.Common.Utility;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Ublox.Communication;

namespace UbloxConfigurator.Exchanges
{
  public abstract class UbloxExchange
  {
    private UbloxSerial _serial;
    /// <summary>
    /// Written by the serial event handler and read by the SendAndReceive loops; a concurrent queue
    /// lets these run on different threads.
    /// </summary>
    private ConcurrentQueue<UbloxMessage> _rxQueue = new ConcurrentQueue<UbloxMessage>();

    protected IProcessMaster _pm;
    /// <summary>
    /// Set by any NMEA sentence; FindBaudrate clears it before each rate, so only text seen at that
    /// rate counts.
    /// </summary>
    private bool _nmeaDetected;

    /// <summary>
    /// The order in which rates are tried. LastDetectedBaudrate is static, so a later exchange in
    /// the same process starts with the rate that last worked.
    /// </summary>
    private static readonly int[] Baudrates = { 57600, 4800, 9600, 115200, 19200, 38400, 230400, 460800, 921600 };
    private static int? LastDetectedBaudrate = null;

    protected const int ProgressOpenPort = 0;
    protected const int ProgressFindBaudrate = 10;
    protected const int ProgressDisableNmea = 20;
    protected const int ProgressReadWrite = 30;
    protected const int ProgressEnableNmea = 90;
    protected const int ProgressSave = 95;

    public UbloxExchange(UbloxSerial serial)
    {
      _serial = serial;
      _serial.UbloxMessageFound += (Tuple<UBClassID, byte[]> tuple) =>
      {
        var msg = UbloxMessage.Parse(tuple.Item1, tuple.Item2, false);
        _rxQueue.Enqueue(msg);
      };
      _serial.NmeaMessageFound += (string nmea) =>
      {
        _nmeaDetected = true;
      };
    }

    protected void AssertKeepRunning()
    {
      // Also throws when no process master is set, so the send methods cannot run before Run
      // assigns one.
      if (_pm == null || _pm.KeepRunning == false)
      {
        throw new Exception("Action cancelled by user.");
      }
    }

    public void Run(object processMaster)
    {
      _pm = processMaster as IProcessMaster;

      try
      {
        // Any failure here, including in UpdateProgress, is reported as one port-open message, and
        // the original exception text is dropped.
        try
        {
          _pm.UpdateProgress(ProgressOpenPort, "Connecting to COM port...");
          _serial.Open();
        }
        catch
        {
          throw new Exception("Could not open serial port.");
        }

        // Leaves the serial port at the working rate, or throws so that DoExchange never runs.
        FindBaudrate(LastDetectedBaudrate);

        DoExchange();
      }
      catch (Exception ex)
      {
        // Failures end the session here with the exception's message; this method makes no success
        // report.
        _pm.ProcessComplete(false, ex.Message);
      }
      finally
      {
        _serial?.Dispose();
      }
    }

    protected abstract void DoExchange();

    protected int FindBaudrate(int? tryFirstBaudrate)
    {
      var monVerMsg = new UbxPoll(UBClassID.MON_VER);
      // For example, with 9600 first the list becomes 9600, 57600, 4800, 115200, and so on. Remove
      // does nothing for a rate not in the table, so any rate can lead.
      var remainingToTry = Baudrates.ToList();
      if (tryFirstBaudrate.HasValue)
      {
        remainingToTry.Remove(tryFirstBaudrate.Value);
        remainingToTry.Insert(0, tryFirstBaudrate.Value);
      }

      foreach (var baudrate in remainingToTry)
      {
        // Math.Max keeps the bar from moving backward when FindBaudrate is called at a later
        // stage, e.g. from DisableNmeaOutput at 20%.
        _pm.UpdateProgress(Math.Max(ProgressFindBaudrate, _pm.PercentageComplete), $"Trying {baudrate} baud...");

        CPU.Log(UCLog.General, $"Checking {baudrate} baud.");

        _serial.SetBaudrate((int)baudrate);
        _nmeaDetected = false;
        // An error at one rate, such as from SetBaudrate, only skips on to the next rate.
        try
        {
          // Two tries per rate, each a single MON-VER poll with a 1 s wait; either a MON-VER reply
          // or any NMEA seen meanwhile marks the rate good.
          for (var t = 0; t < 2; t++)
          {
            var ubxDetected = false;
            try
            {
              SendAndReceive<UbxMonVer>(monVerMsg, attempts: 1, responseMs: 1000);
              ubxDetected = true;
            }
            catch { }
            if (ubxDetected || _nmeaDetected)
            {
              LastDetectedBaudrate = (int)baudrate;
              CPU.Log(UCLog.General, $"Good baudrate found: {baudrate}.");
              return (int)baudrate;
            }
          }
        }
        catch { }
      }
      // Reached only after every rate in the list failed.
      throw new Exception("Could not get response from device.");
    }

    protected TResponse SendAndReceive<TResponse>(UbloxMessage sendMsg, int attempts = 3, int responseMs = 1000)
      where TResponse : UbloxMessage
    {
      for (var i = 0; i < attempts; i++)
      {
        AssertKeepRunning();

        // Clearing before each send drops stale messages, so a reply to an earlier request is not
        // taken for this one.
        ClearRxQueue();
        _serial.Send(sendMsg);

        // Deadline per attempt, so the total wait is about attempts × responseMs, e.g. 3 × 1000 ms
        // ≈ 3 s.
        var endTime = DateTime.Now.Add(TimeSpan.FromMilliseconds((double)responseMs));
        while (DateTime.Now < endTime)
        {
          UbloxMessage rxMsg;
          // Messages of other types are dequeued and discarded while waiting.
          if (_rxQueue.TryDequeue(out rxMsg))
          {
            if (rxMsg is TResponse resp)
            {
              return resp;
            }
          }
          else
          {
            // Waits 10 ms before polling the empty queue again.
            Thread.Sleep(ProgressFindBaudrate);
          }
        }
      }
      throw new Exception($"Failed to get a response to {sendMsg.ClassID}.");
    }

    /// <summary>
    /// Same retry and timeout loop as the generic version, but the caller's predicate picks the
    /// reply, e.g. to match on a field rather than on type.
    /// </summary>
    protected UbloxMessage SendAndReceive(UbloxMessage sendMsg, Func<UbloxMessage, bool> responseMatch, int attempts = 3, int responseMs = 1000)
    {
      for (var i = 0; i < attempts; i++)
      {
        AssertKeepRunning();

        ClearRxQueue();
        _serial.Send(sendMsg);

        var endTime = DateTime.Now.Add(TimeSpan.FromMilliseconds((double)responseMs));
        while (DateTime.Now < endTime)
        {
          UbloxMessage rxMsg;
          if (_rxQueue.TryDequeue(out rxMsg))
          {
            if (responseMatch(rxMsg))
            {
              return rxMsg;
            }
          }
          else
          {
            Thread.Sleep(ProgressFindBaudrate);
          }
        }
      }
      throw new Exception($"Failed to get a response to {sendMsg.ClassID}.");
    }

    private void ClearRxQueue()
    {
      UbloxMessage tmp;
      // Empties the queue; messages enqueued after the loop ends are kept.
      do { } while (_rxQueue.TryDequeue(out tmp));
    }

    protected void DisableNmeaOutput(uint? baudrate = null)
    {
      _pm.UpdateProgress(ProgressDisableNmea, "Preparing data transfer...");

      // Reads the current port settings, so only the output protocol and possibly the baud rate
      // change.
      var cfgPrt = SendAndReceive<UbxCfgPrt>(new UbxPoll(UBClassID.CFG_PRT), attempts: 3, responseMs: 5000);
      // Mask 0x01 leaves UBX as the only output protocol, so NMEA sentences stop mixing into the
      // transfer.
      cfgPrt.OutProtoMask = 0x01;
      // E.g. port at 9600 with baudrate 115200: the settings are sent, the ACK may be lost at the
      // switch, then FindBaudrate tries 115200 first and moves the host port to it.
      if (baudrate != null && baudrate != cfgPrt.BaudRate)
      {
        cfgPrt.BaudRate = baudrate.Value;

        // Response sometimes does not come back at new baud - don't fail.
        try
        {
          SendAndReceive<UbxAckAck>(cfgPrt, attempts: 3, responseMs: 1000);
        }
        catch { }
        FindBaudrate((int)baudrate.Value);
      }
      else
      {
        SendAndReceive<UbxAckAck>(cfgPrt, attempts: 3, responseMs: 5000);
      }

      CPU.Log(UCLog.General, "Disable NMEA input with baud " + cfgPrt.BaudRate);
    }

    protected void EnableNmeaOutput()
    {
      _pm.UpdateProgress(ProgressEnableNmea, "Finishing data transfer...");

      var cfgPrt = SendAndReceive<UbxCfgPrt>(new UbxPoll(UBClassID.CFG_PRT), attempts: 3, responseMs: 5000);
      // 0x03 turns NMEA output back on alongside UBX, keeping the baud rate as read.
      cfgPrt.OutProtoMask = 0x03;
      SendAndReceive<UbxAckAck>(cfgPrt, attempts: 3, responseMs: 5000);

      CPU.Log(UCLog.General, "Enable NMEA output with baud " + cfgPrt.BaudRate);
    }
  }
}
