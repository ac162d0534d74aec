using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Common.Core
{
    /// <summary>
    /// The command-line arguments. "-debug" sets DebugFlag, "-elevate" (added when the program
    /// restarts itself with administrator rights) sets ElevateFlag; flags are matched without
    /// regard to case.
    /// </summary>
    public class ArgSettings
    {
        public const string DebugArgument = "-debug";
        public const string ElevateArgument = "-elevate";

        public IEnumerable<string> Arguments { get; private set; }

        public bool DebugFlag { get; private set; }

        public bool ElevateFlag { get; private set; }

        public static ArgSettings Parse(string[] args)
        {
            var settings = new ArgSettings { Arguments = (args ?? new string[0]).ToList() };
            settings.DebugFlag = settings.Contains(DebugArgument);
            settings.ElevateFlag = settings.Contains(ElevateArgument);
            return settings;
        }

        /// <summary>
        /// True if one of the arguments is the given one.
        /// </summary>
        public bool Contains(string argument)
        {
            return Arguments.Any(a => string.Equals(a, argument, StringComparison.OrdinalIgnoreCase));
        }
    }
}
