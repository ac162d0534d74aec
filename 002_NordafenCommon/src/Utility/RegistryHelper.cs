using Microsoft.Win32;
using System;

namespace Nordafen.Common.Utility
{
    public static class RegistryHelper
    {
        /// <summary>
        /// Opens HKLM\SOFTWARE, or SOFTWARE\Wow6432Node when the process is 64-bit, so that 32-bit
        /// values are read. It throws if any key cannot be opened.
        /// </summary>
        public static RegistryKey HKLMSoftware32Bit(bool writePermission)
        {
            // get machine key (x64 machines return x64 values with Wow6432Node values also availble under a redirected key)
            RegistryKey regKey = Registry.LocalMachine;
            if (regKey == null)
                throw new Exception("Could not access Local Machine registry");

            // get the software subkey
            regKey = regKey.OpenSubKey("SOFTWARE", writePermission);
            if (regKey == null)
                throw new Exception("Could not access SOFTWARE registry");

            // if this is a x64 machine, get the 32 bit registry location
            if (IntPtr.Size == 8)
            {
                regKey = regKey.OpenSubKey("Wow6432Node", writePermission);
                if (regKey == null)
                    throw new Exception("Could not access Wow6432Node on a 64 bit machine");
            }

            return regKey;
        }

        /// <summary>
        /// Wraps HKLMSoftware32Bit, returning false and null instead of throwing.
        /// </summary>
        public static bool TryHKLMSoftware32Bit(bool writePermission, out RegistryKey registryKey)
        {
            try
            {
                registryKey = HKLMSoftware32Bit(writePermission);
                return true;
            }
            catch (Exception)
            {}

            registryKey = null;
            return false;
        }
    }
}
