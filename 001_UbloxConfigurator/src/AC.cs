/*
 * Holds the application's name, year and version strings, plus the file-dialog filter for *.tub
 * configuration files.
 */
namespace UbloxConfigurator 
{
    public class AC
    {
        public const string AppName = "TW5X5X Configurator";
        public const int AppYear = 2021;
        public const string AppVersion = "0.9";

        public const string ConfigFileFilter = "Mirera TW5X5X Configuration (*.tub)|*.tub|All files (*.*)|*.*";
    }
}
