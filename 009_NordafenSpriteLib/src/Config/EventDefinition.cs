/*
 * Holds one event's definition as read-only values: its protocol event type, name, description and
 * multiplicity, all fixed once by the constructor.
 */
namespace Nordafen.SpriteLib.Config
{

    public class EventDefinition
    {
        private Protocol.EvtType _evtType;
        private string _name;
        /// <summary>
        /// Starts as an empty string, but the constructor always overwrites it with whatever is
        /// passed, null included.
        /// </summary>
        private string _description = "";
        private uint _multiplicity;

        public Protocol.EvtType EvtType
        {
            get { return _evtType; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        public uint Multiplicity
        {
            get { return _multiplicity; }
        }

        public EventDefinition(Protocol.EvtType evtType, string name, string description, uint multiplicity)
        {
            _evtType = evtType;
            _name = name;
            _description = description;
            _multiplicity = multiplicity;
        }
    }

}
