using System.Collections.Generic;

using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Pds;

namespace Nordafen.SpriteLib.Config
{
	/// <summary>
	/// Provides definitions of parameters that a Sprite device supports. A global dictionary contains
	/// all definitions. Parameter indexes are considered to be constant and invariant, and any device
	/// that deviates must support a translation method to map the parameter index to the device's index.
	/// Error conditions in this class include attempts to register multiple parameters with the same index,
	/// or attempts to register a download method more than once for the same type, and 
	/// attempts to register a method with multiplicity greater than 1.
	/// </summary>
	public class ParameterDefinition
	{
        /// <summary>
        /// Bit values for the flags argument; 0x02 has no accessor.
        /// </summary>
        public const uint FLG_TECHNICAL = 0x01;
        public const uint FLG_COLLATE = 0x04;
        public const uint FLG_SEPERATELY = 0x08;
        public const uint FLG_DISABLE = 0x10;

		public PType PType { get { return this._parameterType; } }
		public EType EType { get { return this._encodingType; } }
		public DType DType { get { return this._displayType; } }
		public uint Multiplicity { get { return this._multiplicity; } }
		public EvtType EvtType { get { return this._evtType; } }
		public CasAlarm BaseAlarm { get { return this._baseAlarm; } }
		public Dictionary<uint, string> BitValues { get { return this._bitValues; } }
		public double Upper { get { return this._upper; } }
		public double Lower { get { return this._lower; } }
		public string Name { get { return this._name; } }
		public string Description { get { return this._description; } }
		public string Units { get { return this._units; } }
		public int GroupId { get { return this._groupId; } }
        public SpriteFeature Features{ get { return this._features; } }
        public bool IsTechnical { get { return (_flags & FLG_TECHNICAL) != 0; } }
        public bool Collate { get { return (_flags & FLG_COLLATE) != 0; } }
        public bool Seperately { get { return (_flags & FLG_SEPERATELY) != 0; } }
        public bool DisableFlag { get { return (_flags & FLG_DISABLE) != 0; } }

        /// <summary>
        /// -1 marks bounds that were never set; the constructor takes no bounds, so they stay at
        /// -1.
        /// </summary>
        private double _upper = -1;
        private double _lower = -1;
        private string _description = "";

        private PType _parameterType;
        private EType _encodingType;
        private DType _displayType;
        private uint _multiplicity;
        private EvtType _evtType;
        private CasAlarm _baseAlarm;
		private Dictionary<uint, string> _bitValues;
		private string _name;
		private string _units;
		private int _groupId;
        private SpriteFeature _features;
        private uint _flags;

		public ParameterDefinition(PType parameterType,
								   DType displayType,
								   EType encodingType,
								   EvtType evtType,
								   CasAlarm baseAlarm,
								   string name,
								   string description,
								   string units,
								   int groupId,
								   uint multiplicity,
								   Dictionary<uint, string> bitValues,
                                   uint flags,
                                   SpriteFeature features)
		{
			this._parameterType = parameterType;
			this._displayType = displayType;
			this._encodingType = encodingType;
			this._evtType = evtType;
			this._baseAlarm = baseAlarm;
			this._name = name;
			this._description = description;
			this._units = units;
			this._groupId = groupId;
			this._multiplicity = multiplicity;
			// The dictionary is stored as given, not copied, so later changes by the caller show
			// through BitValues.
			this._bitValues = bitValues;
			this._flags = flags;
            this._features = features;
		}

		/// <summary>
		/// Returns only the parameter type, so two definitions of the same type print the same.
		/// </summary>
		override public string ToString()
		{
			return this._parameterType.ToString();
		}
	}
}
