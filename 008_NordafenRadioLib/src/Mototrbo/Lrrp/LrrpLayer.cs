/*
 * Internal LrrpLayer class whose only member is an empty constructor.
 */
namespace Nordafen.RadioLib.Mototrbo.Lrrp
{
	class LrrpLayer
	{
		public LrrpLayer()
		{
		}
	}
}
