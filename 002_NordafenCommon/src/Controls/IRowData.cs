/*
 * A row with a unique id and a visibility flag, whose values are looked up by column id.
 */
namespace Nordafen.Common.Controls {
    public interface IRowData {
        uint UniqueId { get; }
        bool Visible { get; set; }

        object GetColumnValue(uint columnId);
    }
}
