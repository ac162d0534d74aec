namespace Nordafen.FormsLib
{
    public interface IDataViewItem
    {
        // form item ID this data is for
        byte ID { get; }

        /// <summary>
        /// False keeps the item out of the text summaries.
        /// </summary>
        bool Display { get; }

        string Prompt { get; }
        string ValueString { get; }
    }
}
