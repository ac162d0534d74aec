/*
 * Describes the checks run before a parameter value is written. A WriteCheck pairs a ParameterId
 * with a callback, and GetResult passes that callback the parameter set, the value to write and
 * the value read back, returning whatever WriteCheckResult the callback builds. WriteCheckResult
 * objects come only from two factory methods: one says no decision is needed, the other carries
 * the actions to offer and a warning text.
 */
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Pds;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using System.Windows.Forms;

namespace Nordafen.SpriteLib.Config
{
    public class WriteCheckResult
    {
        public bool RequireUserDecision;
        public WriteCheckActions Actions;
        public string WarningMessage;

        /// <summary>
        /// Private, so every result is made by NoDecisionNeeded or DecisionNeeded.
        /// </summary>
        private WriteCheckResult(bool r, WriteCheckActions o, string m)
        {
            RequireUserDecision = r;
            Actions = o;
            WarningMessage = m;
        }

        public static WriteCheckResult NoDecisionNeeded()
        {
            // No decision means no actions and an empty warning rather than a null one.
            return new WriteCheckResult(false, WriteCheckActions.None, "");
        }

        public static WriteCheckResult DecisionNeeded(WriteCheckActions actions, string warningMessage)
        {
            return new WriteCheckResult(true, actions, warningMessage);
        }
    }

    /***************************************************************************/
    /*! Class: WriteCheck
    */
    public class WriteCheck
    {
        private ParameterId _paramId;
        private WriteCheckCallback _callback;

        public ParameterId ParamId
        {
            get
            {
                return _paramId;
            }
        }

        public WriteCheck(ParameterId paramId, WriteCheckCallback callback)
        {
            _paramId = paramId;
            _callback = callback;
        }

        public WriteCheckResult GetResult(ParameterSet parameterSet, object writeValue, object readValue)
        {
            return _callback(parameterSet, writeValue, readValue);
        }
    }
}
