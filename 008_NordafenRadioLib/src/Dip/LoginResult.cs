/*
 * Login outcomes with implicit values starting at 0, so OK is the default value.
 */
namespace Nordafen.RadioLib.Dip
{
    public enum LoginResult
    {
        OK,
        NoLoginAddress,
        InvalidLoginAddress,
        AlreadyConnected,
        ConfigurationError
    }
}
