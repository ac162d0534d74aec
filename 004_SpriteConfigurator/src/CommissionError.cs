namespace SpriteConfigurator
{
    /// <summary>
    /// Outcome of the commissioning read in CommBaseDialog, carried by its Finished event.
    /// </summary>
    public enum CommissionError
    {
        None,
        Disconnected,
        EarlyVersion,
        NoResponses,
        NoVersion,
        NoEsn,
        NoSpriteID,
        CouldNotConnect,
        NoFeatures
    }
}
