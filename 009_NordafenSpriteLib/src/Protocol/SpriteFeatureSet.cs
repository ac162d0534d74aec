/*
 * Names the feature flag combinations used as bundles, picks the full set for a protocol version,
 * and turns a combination back into a label. Every bundle except ManDown, RemoteIO and None
 * includes LOGGING.
 */
using System;

namespace Nordafen.SpriteLib.Protocol
{
    public static class SpriteFeatureSet
    {
        public const SpriteFeature Telematics           = SpriteFeature.TELEMATICS | SpriteFeature.LOGGING;
        public const SpriteFeature ManDown              = SpriteFeature.MANDOWN;
        public const SpriteFeature RemoteIO             = SpriteFeature.REMOTE_IO;
        public const SpriteFeature ManDownAndTelematics = SpriteFeature.TELEMATICS | SpriteFeature.LOGGING | SpriteFeature.MANDOWN;
        public const SpriteFeature Forms                = SpriteFeature.LOGGING | SpriteFeature.FORMS;
        public const SpriteFeature FormsAndTelematics   = SpriteFeature.TELEMATICS | SpriteFeature.LOGGING | SpriteFeature.FORMS;
        /// <summary>
        /// Developer is every feature except REMOTE_IO and FORMSLITE.
        /// </summary>
        public const SpriteFeature Developer            = SpriteFeature.TELEMATICS | SpriteFeature.LOGGING | SpriteFeature.MANDOWN | SpriteFeature.FORMS;
        public const SpriteFeature FormsLite            = SpriteFeature.LOGGING | SpriteFeature.FORMSLITE;

        /// <summary>
        /// Full set for versions up to 0.2.2; All adds FORMS, and FORMSLITE is in neither.
        /// </summary>
        public const SpriteFeature AllV0202             = SpriteFeature.TELEMATICS | SpriteFeature.LOGGING | SpriteFeature.MANDOWN | SpriteFeature.REMOTE_IO ;
        public const SpriteFeature All                  = SpriteFeature.TELEMATICS | SpriteFeature.LOGGING | SpriteFeature.MANDOWN | SpriteFeature.REMOTE_IO | SpriteFeature.FORMS;
        public const SpriteFeature None                 = (SpriteFeature)0x0000;

        /// <summary>
        /// Threshold for GetAllForVersion; versions at or below it get the set without FORMS.
        /// </summary>
        private static SpriteVersion V0202 = new SpriteVersion(0, 2, 2);

        public static SpriteFeature GetAllForVersion(SpriteVersion version)
        {
            if (version <= V0202)
                return SpriteFeatureSet.AllV0202;

            return SpriteFeatureSet.All;
        }

        /// <summary>
        /// Matches the whole value exactly, so any extra bit sends a known bundle to the default
        /// text. Man-down with only one of telematics or logging is labelled "Unsupported". The
        /// default prints the value as four hex digits after a ushort cast, so 0x0123 gives
        /// "Unknown feature set (0x0123)".
        /// </summary>
        public static string Description(SpriteFeature features)
        {
            switch(features)
            {

                case SpriteFeature.TELEMATICS | SpriteFeature.LOGGING: return "Telematics";
                case SpriteFeature.MANDOWN: return "Man-Down";
                case SpriteFeature.MANDOWN | SpriteFeature.TELEMATICS:
                case SpriteFeature.MANDOWN | SpriteFeature.LOGGING:
                    return "Unsupported";
                case SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN | SpriteFeature.LOGGING: return "Man-Down + Telematics";
                case SpriteFeature.REMOTE_IO: return "One Touch Telemetry";
                case SpriteFeature.LOGGING | SpriteFeature.FORMS: return "Forms";
                case SpriteFeature.TELEMATICS | SpriteFeature.LOGGING | SpriteFeature.FORMS: return "Forms + Telematics";
                case SpriteFeature.LOGGING | SpriteFeature.FORMSLITE: return "Forms Lite";

                case SpriteFeature.TELEMATICS | SpriteFeature.MANDOWN | SpriteFeature.LOGGING | SpriteFeature.FORMS: return "Developer";
                // Same bits as All, so a device with the full set is labelled "All Features".
                case SpriteFeature.TELEMATICS | SpriteFeature.REMOTE_IO | SpriteFeature.MANDOWN | SpriteFeature.LOGGING | SpriteFeature.FORMS: return "All Features";
                default:
                    return String.Format("Unknown feature set (0x{0:X4})", (ushort)features);
            }
        }
    }
}
