/*
 * Reads a Sprite's firmware version, platform and feature bits from two sources. ReadFileHeader
 * takes them from the key=value lines at the top of a saved parameter file in _reader.
 * GetFeaturesFromSprite asks the connected device for its feature bits with one INFO_GET request.
 */
using System;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Protocol;

namespace SpriteConfigurator
{
    public partial class IOManager
    {
        /// <summary>
        /// Reads the header that WriteParameterSetToFile writes, up to and including P_START.
        /// Version, platform (by name) and features must all be present.
        /// </summary>
        private bool ReadFileHeader(out SpriteVersion version, out SpritePlatform platform, out SpriteFeature features)
        {
            version = null;
            platform = 0;
            features = 0;
            bool hasPlatform = false, hasFeatures = false;

            // Reaching the end of the stream without the start marker returns false.
            while (!_reader.EndOfStream)
            {
                string line = _reader.ReadLine().Trim();

                // Stops at the marker so the next read from _reader is the first parameter line.
                // Returns true only if all three keys were seen.
                if (line == START_INDICATOR)
                {
                    return version != null && hasPlatform && hasFeatures;
                }

                // Lines without '=' and unknown keys are skipped. A repeated key overwrites the
                // earlier value.
                int eq = line.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }

                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                ushort featureBits;

                if (key == FW_VERSION_INDICATOR)
                {
                    version = SpriteVersion.Parse(value);
                }
                else if (key == FW_PLATFORM_INDICATOR)
                {
                    // Enum.TryParse also accepts numeric text, so IsDefined is what rejects a
                    // number such as "99" that names no platform.
                    hasPlatform = Enum.TryParse(value, out platform) && Enum.IsDefined(typeof(SpritePlatform), platform);
                }
                else if (key == FEATURE_INDICATOR)
                {
                    // Must be a decimal ushort. On failure featureBits is 0, so features becomes 0
                    // and hasFeatures false.
                    hasFeatures = ushort.TryParse(value, out featureBits);
                    features = (SpriteFeature)featureBits;
                }
            }

            return false;
        }

        /// <summary>
        /// Asks the device for its enabled features (INFO_GET FEATURES, a big-endian ushort).
        /// </summary>
        private bool GetFeaturesFromSprite(out SpriteFeature features)
        {
            features = 0;

            InfoGet request = new InfoGet(GetTransactionId(), SprInfoType.FEATURES);
            // A null result, or a reply that is not an InfoGetResponse, counts as failure.
            InfoGetResponse response = SendAndWait(request, SprMsgType.INFO_GET_RESPONSE, DEFAULT_TIMEOUT) as InfoGetResponse;
            if (response == null || response.Result != SprInfoResult.SUCCESS || response.Data.Length < 2)
            {
                return false;
            }

            // Only the first two bytes are used, big-endian, so Data {0x01, 0x04} gives 0x0104.
            features = (SpriteFeature)NetworkBitConverter.ToUInt16(response.Data, 0);
            return true;
        }
    }
}
