/*
 * Holds one alarm definition: the alarm value, its display name, a description and the base alarm
 * it refers to, all set by the single constructor and read back through getter-only properties.
 */
using Nordafen.SpriteLib.Pds;

namespace Nordafen.SpriteLib.Config
{
    public class AlarmDefinition
    {
        private CasAlarm _alarm;
        private string _name;
        private string _description = "";
        public CasAlarm _baseAlarm = CasAlarm.NONE;

        public CasAlarm Alarm { get { return _alarm; } }
        public string Name { get { return _name; } }
        public string Description { get { return _description; } }
        public CasAlarm BaseAlarm { get { return _baseAlarm; } }

        public AlarmDefinition(CasAlarm alarm, string name, string description, CasAlarm baseAlarm)
        {
            _alarm = alarm;
            _name = name;
            _description = description;
            _baseAlarm = baseAlarm;
        }
    }
}
