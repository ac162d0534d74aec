/*
 * A data object identified by an integer Id.
 */
namespace Nordafen.Common.Database
{
    public interface IBusinessObject
    {
        int Id { get; }
    }
}
