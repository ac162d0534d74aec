/*
 * Identifies a parameter by two unsigned numbers, compared field by field. ToString shows the
 * first number as a PType followed by the second number.
 */
using Nordafen.Common.Controls;

namespace Nordafen.SpriteLib.Config {
	public struct ParameterId {
		public uint Primary;
		public uint Secondary;

		public ParameterId(uint primary, uint secondary) {
			Primary = primary;
			Secondary = secondary;
		}

		public override string ToString() {
            return string.Format("{0}:{1}", (PType)(int)Primary, Secondary);
		}

		public override bool Equals(object obj) {
			return obj is ParameterId && this == (ParameterId)obj;
		}

		public override int GetHashCode() {
			// XOR lets swapped pairs collide: 1:2 and 2:1 both hash to 3 but stay unequal.
			return Primary.GetHashCode() ^ Secondary.GetHashCode();
		}

		public static bool operator ==(ParameterId a, ParameterId b) {
			return a.Primary == b.Primary && a.Secondary == b.Secondary;
		}

		public static bool operator !=(ParameterId a, ParameterId b) {
			return !(a == b);
		}
	}
}
