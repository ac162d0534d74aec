namespace Nordafen.Common.Core
{
    /// <summary>
    /// What the program tells Core about itself at start.
    /// </summary>
    public class ApplicationProperties
    {
        public bool RequiresElevatedPrivileges { get; private set; }

        /// <summary>
        /// Names the user data folder.
        /// </summary>
        public string ApplicationName { get; private set; }

        public ApplicationProperties(bool requiresElevatedPrivileges, string applicationName)
        {
            RequiresElevatedPrivileges = requiresElevatedPrivileges;
            ApplicationName = applicationName;
        }

        /// <summary>
        /// The third argument is passed by some programs but read by nothing.
        /// </summary>
        public ApplicationProperties(bool requiresElevatedPrivileges, string applicationName, bool option)
            : this(requiresElevatedPrivileges, applicationName)
        {
        }
    }
}
