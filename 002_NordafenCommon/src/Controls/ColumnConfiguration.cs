namespace Nordafen.Common.Controls
{
    /// <summary>
    /// One column a CustomTable can show: its id, name (also the header), cell format and width.
    /// </summary>
    public class ColumnConfiguration
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Format { get; set; }
        public int Width { get; set; }
    }
}
