/*
 * Gives BitMaskControl the ControlWrapperBase wrapping under the name BitMaskWrapper.
 */
namespace Nordafen.Common.Controls
{
    public class BitMaskWrapper : BitMaskWrapper_TEMP
    {
    }

    public class BitMaskWrapper_TEMP : ControlWrapperBase<BitMaskControl>
    {
    }
}
