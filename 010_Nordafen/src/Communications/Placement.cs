/*
 * Where AddLayer places a new layer relative to an existing one.
 */
namespace Nordafen.Communications
{
    public enum Placement
    {
        Above,
        Below,
        Replace,
    };
}
