using System;

namespace Nordafen.SpriteLib.Config
{
    ///<summary>
    /// The action to take indicating what to do when a value in the Device parameter set does not match the expected value in the destination parameter set.
    /// Each are flags so that they can be used in combination, and when they are combined, they represent request to do multiple actions.
    /// Skip -> Do not modify the device.
    /// Overwrite -> Make changes to the device to use the same values as the destination.
    /// Abort -> Causes activity to end, so subsequent actions cannot take place.  WriteCheckCallback expects a result if it is not called.
    ///</summary>
    [Flags]
    public enum WriteCheckActions
    {
        None = 0x0,
        /// <summary>
        /// The values are distinct bits so they can be combined, for example Skip | Abort gives
        /// 0x5.
        /// </summary>
        Skip = 0x1,
        Overwrite = 0x2,
        Abort = 0x4
    }

    ///<summary>
    /// Callback function to check when values don't match when writing a parameter set.
    /// ParameterSet parameterSet -> the parameter set that is being written to the device.
    /// object writeValue -> the value in parameterSet.
    /// object readValue -> the value in the device.
    /// Returns a result indicating what actions should be taken.
    ///</summary>
    public delegate WriteCheckResult WriteCheckCallback(ParameterSet parameterSet, object writeValue, object readValue);
}
