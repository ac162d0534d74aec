/*
 * Per-field input state; as a struct it is copied on assignment.
 */
namespace Nordafen.FormsLib
{
    public struct FieldInputState
    {
        public FieldInputStateFlags Flags;
        public byte Column;
    }

}
