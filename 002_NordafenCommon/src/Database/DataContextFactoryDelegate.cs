namespace Nordafen.Common.Database
{
    /// <summary>
    /// A factory method for creating a new DataContext.
    /// </summary>
    public delegate TDataContext DataContextFactoryDelegate<TDataContext>() where TDataContext : System.Data.Linq.DataContext;
}
