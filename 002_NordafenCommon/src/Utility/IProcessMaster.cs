namespace Nordafen.Common.Utility
{
    /// <summary>
    /// An interface that can be used to allow a class to report on it's progress during
    /// a long-running/prolonged active process.
    /// </summary>
    public interface IProcessMaster
    {
        /// <summary>
        /// The long-running process should poll KeepRunning and stop once it is false.
        /// </summary>
        bool KeepRunning { get; }
        int PercentageComplete { get; }

        void UpdateDescription(string description);
        /// <summary>
        /// description is optional and defaults to null.
        /// </summary>
        void UpdateProgress(int percentage, string description = null);
        void ProcessComplete(bool result, string endMessage);

        bool RequestConfirmation(string message);
    }
}
