/*
 * Two named tokens; as a plain int enum they are numbered from 0.
 */
namespace Nordafen.FormsLib
{
    public enum FDItemToken
    {
        ElevatedListItems,
        ElevateBasedOnNumber
    }
}
