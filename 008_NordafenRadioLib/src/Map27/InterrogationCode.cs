/*
 * Radio interrogation kinds coded 0x00 to 0x04; PersonalityRequest, at 0, is the default value.
 */
namespace Nordafen.RadioLib.Map27
{
    public enum InterrogationCode
    {
        PersonalityRequest = 0x00,
        NumberingInformation = 0x01,
        StatusRadioSettings = 0x02,
        OperatingCondition = 0x03,
        NetworkInformation = 0x04
    }

}
