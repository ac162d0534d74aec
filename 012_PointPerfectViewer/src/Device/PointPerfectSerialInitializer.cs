/*
 * Brings a serial link to a state where the chip whose poll reply contains "F9" answers. When
 * configured, it briefly switches the same link to the "D9" chip, writes RAM-layer configuration
 * there, then switches back. ToggleChip does each switch. It polls the previous chip at its
 * baudrate, writes a configuration key, inverts a polarity key if that chip still answers, then
 * moves the port to the destination baudrate and verifies the destination chip. The F9 rate is
 * read from the serial object at construction, so the initializer has to be created while the port
 * runs at that rate.
 */
using System;
using System.Threading.Tasks;
using Nordafen.Ublox.Protocol.Messages;
using PointPerfectLib;

namespace PointPerfectViewer.Device
{
    public class PointPerfectSerialInitializer
    {
        private readonly EnhancedUbloxSerial _serial;
        private readonly int _f9Baudrate;

        public PointPerfectSerialInitializer(EnhancedUbloxSerial serial)
        {
            _serial = serial;
            _f9Baudrate = serial.GetBaudrate();
        }

        /// <summary>
        /// Returns at once if F9 answers at the current baudrate. Otherwise SwitchToF9P probes the
        /// D9 rate first, then the F9 rate, and throws if neither chip answers.
        /// </summary>
        public async Task EnsureTalkingToF9()
        {
            if (await SyncChip("F9", _serial))
                return;
            await SwitchToF9P();
        }

        public async Task SetupConnection()
        {
            Logging.Write(PPLog.Status, "Initializing device...");
            await EnsureTalkingToF9();
            // Offline keys are sent without waiting for an acknowledgement, and setup continues
            // either way.
            if (CPU.M<PointPerfectModule>().GetOfflineKeys(out var cfgValSetMsg))
            {
                Logging.Write(PPLog.Status, "Cannot connect to PointPerfect, using offline keys.");
                _serial.Send(cfgValSetMsg);
            }
            // This block runs only when both conditions hold. It ends with the port on the F9
            // baudrate, or it throws when the second attempt of either switch also fails.
            if (CPU.C.AntennaModel.HasD9S() && CPU.C.Parameters.ConfigureD9S)
            {
                // This pre-configuration allows for temporary(ram, session) settings that will be reset upon power-up(or reset).
                var configSet = new UbxCfgValSet(UbxCfgLayerFlags.RAM)
                   .Add(1085341713u, (ulong)CPU.C.GetTargetCenterFreq())
                   .Add(816906258u, 2200)
                   .Add(280035350u, 1)
                   .Add(816906263u, 21845)
                   .Add(816906259u, 2400)
                   .Add(280035348u, 1)
                   .Add(816906261u, 26969)
                   .Add(280035353u, 0)
                   .Add(1353777178u, 16238547128276412563ul)
                   .Add(1079181313u, 460800)
                   .Add(276168705u, 1)
                   .Add(546374431u, 1);

                // Switch to D9, send the config packet, and switch back to F9
                try
                {
                    await SwitchToD9S();
                }
                catch
                {   // Just do it again if it times out
                    Logging.Write(PPLog.Debug, "Retrying switch to D9");
                    await SwitchToD9S();
                }
                // The return value is not inspected, so the switch back runs whatever the reply
                // says, as long as this call returns.
                await _serial.GetResponse<UbxAckAck>(configSet, 1000, 2);
                try
                {
                    await SwitchToF9P();
                }
                catch
                {   // Just do it again if it times out
                    Logging.Write(PPLog.Debug, "Retrying switch to F9");
                    await SwitchToF9P();
                }
            }
        }

        // Checks if the specified chip is responding to poll
        private async Task<bool> SyncChip(string chip, EnhancedUbloxSerial serial)
        {
            // Contains makes this a substring match: any reported type that includes the given
            // text counts as that chip.
            string chipId = await serial.PollChipType();
            return chipId.Contains(chip);
        }

        private int F9PBaudrate => _f9Baudrate;
        private int D9SBaudrate => CPU.C.Serial.ToggleBaudrate;

        private Task SwitchToD9S()
        {
            return ToggleChip("D9", D9SBaudrate, "F9", F9PBaudrate);
        }

        private Task SwitchToF9P()
        {
            return ToggleChip("F9", F9PBaudrate, "D9", D9SBaudrate);
        }

        private async Task ToggleChip(string destChip, int destBaudrate, string prevChip, int prevBaudrate)
        {
            int n = 1;
            // The local logger numbers each step of one switch, for example [D9-1], [D9-2]. The
            // counter restarts for every call, so separate attempts can be told apart in the log.
            void bw(string message) => Logging.Write(PPLog.Debug, $"[{destChip}-{n++}] {message}");
            bw($"=== Switching from {prevChip} ({prevBaudrate}) to {destChip} ({destBaudrate}) ===".ToUpper());
            bw($"Checking communication with {prevChip}");
            _serial.SetBaudrate(prevBaudrate);
            // If the previous chip is silent, the port may already be on the destination. Success
            // there returns early, before any configuration is written.
            if (!await SyncChip(prevChip, _serial))
            {
                bw($"Not communicating with {prevChip}, checking communication with {destChip}");
                _serial.SetBaudrate(destBaudrate);
                if (await SyncChip(destChip, _serial))
                {
                    bw($"Already communicating to {destChip}");
                    return;
                }
                throw new Exception($"Can't communicate with {destChip} or {prevChip}");
            }
            await _serial.SetConfigValue(279117870u, 1);
            await Task.Delay(500);
            // When the previous chip still answers, the key is inverted: 0 becomes 1, and 1, any
            // other value or a null read becomes 0.
            if (await SyncChip(prevChip, _serial))
            {
                ulong? currentPolarity = await _serial.GetConfigValue(279117876u);
                ulong newPolarity = currentPolarity == 0 ? 1UL : 0UL;
                bw($"Current polarity {currentPolarity}, changing to {newPolarity}");
                try
                {
                    await _serial.SetConfigValue(279117876u, newPolarity);
                }
                catch
                {   // If we lost comms speed was probably adequate, but don't track
                }
                // The one-second wait runs whether or not the polarity write returned normally.
                await Task.Delay(1000);
            }
            else
            {
                bw("Lost communication, no polarity change required");
            }

            bw($"Switching to {destBaudrate} for {destChip}");
            // This final check at the destination rate throws on failure. SetupConnection answers
            // that with one retry of the whole switch.
            _serial.SetBaudrate(destBaudrate);
            if (await SyncChip(destChip, _serial))
            {
                bw($"Now communicating with {destChip}".ToUpper());
            }
            else
            {
                bw($"Failed to communicate with {destChip}");
                throw new Exception($"Failed to communicate with {destChip}");
            }
        }
    }
}
