/*
 * Keeps a registry of firmware version databases per platform and builds the matching VersionInfo
 * on demand. Initialize fills a static list of entries, each pairing a loader callback with a
 * platform and the versions it serves. GetVersionInfo finds the first entry for a version and
 * platform, runs its loader once, and caches the result on the entry. Instances are filled through
 * private Add helpers that parse pipe-separated description strings into group, event, alarm and
 * parameter definitions. Two static write-check callbacks judge a proposed value against the one
 * already read from the device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Pds;

namespace Nordafen.SpriteLib.Config
{
    public partial class VersionInfo
    {
        /// <summary>
        /// Private, so the only instances come from the registered loader callbacks, which
        /// GetVersionInfo runs.
        /// </summary>
        private VersionInfo()
        {
        }

        /// <summary>
        /// Registers every version entry once; later calls return at once, and GetVersionInfo calls
        /// this itself so callers need not.
        /// </summary>
        public static void Initialize()
        {
            // The flag is set only after the last registration below, so a second call adds
            // nothing and the list never holds each entry twice.
            if (_initialized)
            {
                return;
            }

            // Order matters: GetVersionInfo uses List.Find, so if a version were listed twice for
            // one platform the earlier entry would win. The same version may appear under
            // different platforms, e.g. 0.1.0 here for TaitMpt and again for Gob, because the
            // lookup matches platform and version together.
            AddVersionDB(Get0_1_00_Tait, SpritePlatform.TaitMpt, 
                new SpriteVersion(0, 1, 0), 
                new SpriteVersion(0, 5, 0),
                new SpriteVersion(0, 5, 1));

            AddVersionDB(Get5_1_02_Tait, SpritePlatform.TaitMpt,
                new SpriteVersion(5, 1, 2));

            AddVersionDB(Get7_1_04_TaitAntenna, SpritePlatform.TaitMptAntenna,
                new SpriteVersion(7, 1, 4),
                new SpriteVersion(7, 1, 5),
                new SpriteVersion(7, 1, 6)); 

            AddVersionDB(Get7_2_20_TaitAntenna, SpritePlatform.TaitMptAntenna,
                new SpriteVersion(7, 2, 20));

            AddVersionDB(Get7_2_30_TaitAntenna, SpritePlatform.TaitMptAntenna,
                new SpriteVersion(7, 2, 30));

            AddVersionDB(Get7_2_36_TaitAntenna, SpritePlatform.TaitMptAntenna,
                new SpriteVersion(7, 2, 36));

            AddVersionDB(Get9_1_08_TW5310, SpritePlatform.TaitMptAntenna,
                new SpriteVersion(9, 1, 8));

            AddVersionDB(Get0_2_00_Nexedge, SpritePlatform.Nexedge,
                new SpriteVersion(0, 2, 0),
                new SpriteVersion(0, 4, 0),
                new SpriteVersion(0, 4, 1)); 

            // One loader can serve versions with different major numbers: 0.8.0, 0.8.1, 6.1.2 and
            // 6.1.7 all resolve to this same instance.
            AddVersionDB(Get0_8_00_Nexedge, SpritePlatform.Nexedge,
                new SpriteVersion(0, 8, 0),
                new SpriteVersion(0, 8, 1),
                new SpriteVersion(6, 1, 2),
                new SpriteVersion(6, 1, 7)); 

            AddVersionDB(Get8_1_7_Nexedge, SpritePlatform.NexedgeAntenna,
                new SpriteVersion(8, 1, 7),
                new SpriteVersion(8, 1, 8));

            AddVersionDB(Get0_0_09_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 0, 9));

            AddVersionDB(Get0_0_10_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 0, 10),
                new SpriteVersion(0, 0, 11));

            AddVersionDB(Get0_0_12_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 0, 12));

            AddVersionDB(Get0_0_14_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 0, 13),
                new SpriteVersion(0, 0, 14));

            AddVersionDB(Get0_0_15_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 0, 15));

            AddVersionDB(Get0_0_16_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 0, 16));

            AddVersionDB(Get0_1_00_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 1, 0));

            AddVersionDB(Get0_1_01_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 1, 1));

            AddVersionDB(Get0_1_08_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 1, 8),
                new SpriteVersion(0, 1, 9));

            AddVersionDB(Get0_2_01_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 1));

            AddVersionDB(Get0_2_02_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 2),
                new SpriteVersion(0, 2, 3),
                new SpriteVersion(0, 2, 5));

            AddVersionDB(Get0_2_06_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 6),
                new SpriteVersion(0, 2, 7),
                new SpriteVersion(0, 2, 8),
                new SpriteVersion(0, 2, 9),
                new SpriteVersion(0, 2, 10),
                new SpriteVersion(0, 2, 11));

            AddVersionDB(Get0_2_12_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 12));

            AddVersionDB(Get0_2_13_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 13),
                new SpriteVersion(0, 2, 15),
                new SpriteVersion(0, 2, 16));

            AddVersionDB(Get0_2_24_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 24));

            // Looking up version 10.2.29 on Gob finds this entry, so it shares one cached instance
            // with 0.2.27 and the other versions listed here.
            AddVersionDB(Get0_2_27_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 27),
                new SpriteVersion(0, 2, 29),
                new SpriteVersion(10, 2, 29),
                new SpriteVersion(0, 2, 32),
                new SpriteVersion(10, 2, 32),
                new SpriteVersion(0, 2, 33),
                new SpriteVersion(10, 2, 33));

            AddVersionDB(Get0_2_35_GOB, SpritePlatform.Gob,
                new SpriteVersion(0, 2, 35));

            AddVersionDB(Get0_3_00_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(0, 3, 0),
                new SpriteVersion(0, 3, 1),
                new SpriteVersion(0, 3, 2));

            AddVersionDB(Get0_3_03_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(0, 3, 3),
                new SpriteVersion(0, 3, 4),
                new SpriteVersion(0, 6, 0));

            AddVersionDB(Get0_9_00_NonIp, SpritePlatform.NonIp, 
                new SpriteVersion(0, 9, 0),
                new SpriteVersion(0, 9, 1),
                new SpriteVersion(0, 9, 2),
                new SpriteVersion(0, 9, 3),
                new SpriteVersion(4, 1, 6),
                new SpriteVersion(4, 1, 7));

            AddVersionDB(Get4_2_02_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(4, 2, 2),
                new SpriteVersion(4, 2, 3));

            AddVersionDB(Get4_2_04_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(4, 2, 4),
                new SpriteVersion(4, 2, 14),
                new SpriteVersion(4, 2, 18));

            AddVersionDB(Get4_2_19_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(4, 2, 19),
                new SpriteVersion(4, 2, 21));

            AddVersionDB(Get4_2_22_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(4, 2, 22));

            AddVersionDB(Get4_2_23_NonIp, SpritePlatform.NonIp, 
                new SpriteVersion(4, 2, 23),
                new SpriteVersion(4, 2, 25),
                new SpriteVersion(4, 2, 26));

            AddVersionDB(Get4_2_31_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(4, 2, 31));

            AddVersionDB(Get4_2_34_NonIp, SpritePlatform.NonIp,
                new SpriteVersion(4, 2, 34),
                new SpriteVersion(4, 2, 37));

            // Versions 0.0.0, 1.0.0 and 1.1.0 for Cas all map to the same loader.
            AddVersionDB(GetX_X_XX_Cas, SpritePlatform.Cas,
                new SpriteVersion(0, 0, 0),
                new SpriteVersion(1, 0, 0),
                new SpriteVersion(1, 1, 0));

            // Version 1.1.0 also appears under Cas; the platform in the lookup keeps the two
            // apart.
            AddVersionDB(Get1_1_00_Node, SpritePlatform.TagNode,
                new SpriteVersion(1, 1, 0));

            AddVersionDB(Get1_2_00_Node, SpritePlatform.TagNode,
                new SpriteVersion(1, 2, 0));

            // Marks the registry as complete only after every entry above has been added.
            _initialized = true;
        }

        /// <summary>
        /// Builds one registry entry. The params array becomes a list so Contains can be used
        /// during lookups.
        /// </summary>
        private static void AddVersionDB(GetVersionInfoDelegate getCallback, SpritePlatform platform, params SpriteVersion[] versions)
        {
            var db = new VersionDB();

            db.GetVersionInfo = getCallback;
            db.Platform = platform;
            db.SpriteVersions = versions.ToList();
            // A null VersionInfo means the loader has not run yet; GetVersionInfo tests this to
            // build the instance lazily.
            db.VersionInfo = null;

            _versionDBs.Add(db);
        }

        /// <summary>
        /// Returns the shared instance for a version and platform, or null if no entry lists that
        /// pair. Version matching uses List.Contains, which relies on SpriteVersion equality.
        /// </summary>
        public static VersionInfo GetVersionInfo(SpriteVersion version, SpritePlatform platform)
        {
            Initialize();

            var db = _versionDBs.Find(d => d.Platform == platform && d.SpriteVersions.Contains(version));
            
            if (db == null)
            {
                return null;
            }

            // The loader runs only on the first request for any version of this entry; later
            // requests return the cached instance.
            if (db.VersionInfo == null)
            {
                db.VersionInfo = db.GetVersionInfo();

                // Copies every version of the entry into the new instance, so CompatibleVersions
                // reflects the whole entry and not just the version asked for. This runs once per
                // instance, so the versions are not added twice.
                foreach (var v in db.SpriteVersions)
                {
                    db.VersionInfo.AddV(v);
                }
            }

            return db.VersionInfo;
        }

        /// <summary>
        /// Finds the registry entry that owns this instance and checks the version and platform
        /// against it. Returns false for an instance that no entry has cached, e.g. one built
        /// before GetVersionInfo stored it.
        /// </summary>
        public bool IsCompatible(SpriteVersion version, SpritePlatform platform)
        {
            // The object casts force a reference comparison, so only the exact cached instance
            // matches, even if VersionInfo defines its own == operator.
            var db = _versionDBs.Find(d => (object)d.VersionInfo == (object)this);

            if (db == null)
            {
                return false;
            }

            return db.Platform == platform && db.SpriteVersions.Contains(version);
        }

        /// <summary>
        /// These properties hand out the live lists, not copies, so changes made by a caller show
        /// up for every user of the cached instance.
        /// </summary>
        public List<GroupDefinition> GroupDefinitions
        {
            get { return _groupDefinitions; }
        }

        public List<ParameterDefinition> ParameterDefinitions
        {
            get { return _parameterDefinitions; }
        }

        public List<EventDefinition> EventDefinitions
        {
            get { return _eventDefinitions; }
        }

        public List<AlarmDefinition> AlarmDefinitions
        {
            get { return _alarmDefinitions; }
        }

        public List<SpriteVersion> CompatibleVersions
        {
            get { return _compatibleVersions; }
        }

        public List<WriteCheck> WriteChecks
        {
            get { return _writeChecks; }
        }

        private List<GroupDefinition> _groupDefinitions = new List<GroupDefinition>();
        private List<ParameterDefinition> _parameterDefinitions = new List<ParameterDefinition>();
        private List<EventDefinition> _eventDefinitions = new List<EventDefinition>();
        private List<AlarmDefinition> _alarmDefinitions = new List<AlarmDefinition>();
        private List<SpriteVersion> _compatibleVersions = new List<SpriteVersion>();
        private List<WriteCheck> _writeChecks = new List<WriteCheck>();
 
        /// <summary>
        /// Adds a group from a description of exactly two parts split on '|'. For example "A|B"
        /// passes "A" and "B" to GroupDefinition in that order. Any other part count throws, so a
        /// bad string stops the loader.
        /// </summary>
        private void AddG(int id, int parentId, string description)
        {
            var split = description.Split('|');

            if (split.Length != 2)
            {
                throw new Exception(string.Format("Group description string did not have 2 parts: {0}", description));
            }

            _groupDefinitions.Add(new GroupDefinition(id, parentId, split[0], split[1]));
        }

        /// <summary>
        /// Same two-part rule as AddG. Register events before parameters that refer to them,
        /// because AddP reads their multiplicities.
        /// </summary>
        private void AddE(EvtType evtType, string description, uint multiplicity)
        {
            var split = description.Split('|');

            if (split.Length != 2)
            {
                throw new Exception(string.Format("Event description string did not have 2 parts: {0}", description));
            }

            _eventDefinitions.Add(new EventDefinition(evtType, split[0], split[1], multiplicity));
        }

        /// <summary>
        /// With no separate base alarm given, the alarm serves as its own base.
        /// </summary>
        private void AddA(CasAlarm alarm, string description)
        {
            AddA(alarm, description, alarm);
        }

        /// <summary>
        /// Description must have exactly two '|' parts, or the method throws.
        /// </summary>
        private void AddA(CasAlarm alarm, string description, CasAlarm baseAlarm)
        {
            var split = description.Split('|');

            if (split.Length != 2)
            {
                throw new Exception(string.Format("CAS Alarm description string did not have 2 parts: {0}", description));
            }

            _alarmDefinitions.Add(new AlarmDefinition(alarm, split[0], split[1], baseAlarm));
        }

        /// <summary>
        /// Registers a callback for a parameter type. The ParameterId is built from the numeric
        /// value of the type and 0.
        /// </summary>
        private void AddWC(PType parameterType, WriteCheckCallback callback)
        {
            var pid = new ParameterId((uint)parameterType, 0);
            _writeChecks.Add(new WriteCheck(pid, callback));
        }

        /// <summary>
        /// These overloads fill in defaults and forward to the full AddP: groupId 0, multiplicity
        /// 1, no bit values, flags 0, features SpriteFeatureSet.All and base alarm NONE.
        /// </summary>
        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description)
        {
            AddP(parameterType, displayType, encodingType, evtType, description, 0);
        }

        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description, int groupId)
        {
            AddP(parameterType, displayType, encodingType, evtType, description, groupId, SpriteFeatureSet.All);
        }

        /// <summary>
        /// Taking a feature set fixes multiplicity at 1 and passes no bit values.
        /// </summary>
        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description, int groupId, SpriteFeature features)
        {
            AddP(parameterType, displayType, encodingType, evtType, description, groupId, 1, null, features);
        }

        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description, int groupId, uint multiplicity)
        {
            AddP(parameterType, displayType, encodingType, evtType, description, groupId, multiplicity, null);
        }

        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description, int groupId, uint multiplicity, Dictionary<uint, string> bitValues)
        {
            AddP(parameterType, displayType, encodingType, evtType, description, groupId, multiplicity, bitValues, SpriteFeatureSet.All);
        }

        /// <summary>
        /// Unlike the other shortcuts, this overload and the next one with a base alarm pass
        /// multiplicity 0 and group 0. The overloads without a base alarm pass multiplicity 1.
        /// </summary>
        private void AddCasP(PType parameterType, DType displayType, EType encodingType, CasAlarm baseAlarm, string description)
        {
            AddCasP(parameterType, displayType, encodingType, baseAlarm, description, null);
        }

        private void AddCasP(PType parameterType, DType displayType, EType encodingType, string description, int groupId = 0)
        {
            AddCasP(parameterType, displayType, encodingType, description, groupId, null);
        }

        private void AddCasP(PType parameterType, DType displayType, EType encodingType, CasAlarm baseAlarm, string description, Dictionary<uint, string> bitValues)
        {
            AddP(parameterType, displayType, encodingType, EvtType.NONE, baseAlarm, description, 0, 0, bitValues, 0, SpriteFeatureSet.All);
        }

        /// <summary>
        /// Event type is always NONE for these parameters, so the multiplicity passed here is used
        /// as is.
        /// </summary>
        private void AddCasP(PType parameterType, DType displayType, EType encodingType, string description, int groupId, Dictionary<uint, string> bitValues)
        {
            AddP(parameterType, displayType, encodingType, EvtType.NONE, CasAlarm.NONE, description, groupId, 1, bitValues, 0, SpriteFeatureSet.All);
        }

        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description, int groupId, uint multiplicity, Dictionary<uint, string> bitValues, SpriteFeature features)
        {
            AddP(parameterType, displayType, encodingType, evtType, CasAlarm.NONE, description, groupId, multiplicity, bitValues, 0, features);
        }

        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description, int groupId, uint multiplicity, Dictionary<uint, string> bitValues, uint flags)
        {
            AddP(parameterType, displayType, encodingType, evtType, CasAlarm.NONE, description, groupId, multiplicity, bitValues, flags, SpriteFeatureSet.All);
        }

        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, string description, int groupId, uint multiplicity, Dictionary<uint, string> bitValues, uint flags, SpriteFeature features)
        {
            AddP(parameterType, displayType, encodingType, evtType, CasAlarm.NONE, description, groupId, multiplicity, bitValues, flags, features);
        }

        /// <summary>
        /// Every AddP overload ends here. The description needs exactly four '|' parts, or the
        /// method throws.
        /// </summary>
        private void AddP(PType parameterType, DType displayType, EType encodingType, EvtType evtType, CasAlarm baseAlarm, string description, int groupId, uint multiplicity, Dictionary<uint, string> bitValues, uint flags, SpriteFeature features)
        {
            var split = description.Split('|');

            if (split.Length != 4)
            {
                throw new Exception(string.Format("Parameter description string did not have 4 parts: {0}", description));
            }

            // For ALL, the multiplicity becomes the sum over the events registered so far, e.g.
            // events with multiplicities 4 and 2 give 6. Events added later are not counted.
            if (evtType == EvtType.ALL)
            {
                multiplicity = _eventDefinitions.Aggregate<EventDefinition, uint>(0, (uint sum, EventDefinition item) => sum + item.Multiplicity);
            }
            else if (evtType != EvtType.NONE)
            {
                var d = _eventDefinitions.Find(d2 => d2.EvtType == evtType);
                multiplicity = ((d == null) ? 0 : d.Multiplicity);
            }

            // Any 't' anywhere in the first part sets the technical flag, on top of any flags
            // passed in.
            if (split[0].Contains('t'))
            {
                flags |= ParameterDefinition.FLG_TECHNICAL;
            }

            // The parts are passed in the order 1, 3, 2, not as written, so the third and fourth
            // parts of the description swap places in the constructor call.
            _parameterDefinitions.Add(new ParameterDefinition(parameterType, displayType, encodingType, evtType, baseAlarm, split[1], split[3], split[2], groupId, multiplicity, bitValues, flags, features));
        }

        /// <summary>
        /// The form goes in the _idForms group as one segmented value, with no bit values and no
        /// event type.
        /// </summary>
        private void AddForm_underTelematics(PType parameterType, byte segmentCount, string description)
        {
            // Forms use flag 8, and their multiplicity is the segment count. This overload limits
            // the form to Telematics, while AddForm also allows the Forms features.
            AddP(parameterType, DType.Form, EType.FORM, EvtType.NONE, CasAlarm.NONE, description, _idForms, segmentCount, null, ParameterDefinition.FLG_SEPERATELY, SpriteFeatureSet.Telematics);
        }

        /// <summary>
        /// Same as the Telematics-only variant except for the wider feature mask.
        /// </summary>
        private void AddForm(PType parameterType, byte segmentCount, string description)
        {
            AddP(parameterType, DType.Form, EType.FORM, EvtType.NONE, CasAlarm.NONE, description, _idForms, segmentCount, null, ParameterDefinition.FLG_SEPERATELY, SpriteFeature.FORMS | SpriteFeature.FORMSLITE | SpriteFeatureSet.Telematics);
        }

        /// <summary>
        /// Like the forms, a polygon is a separately flagged, segmented parameter: segmentCount is
        /// its multiplicity, it sits in the _idPolygons group and only Telematics features get it.
        /// </summary>
        private void AddPolygon(PType parameterType, byte segmentCount, string description)
        {
            AddP(parameterType, DType.Polygon, EType.POLYGON, EvtType.NONE, CasAlarm.NONE, description, _idPolygons, segmentCount, null, ParameterDefinition.FLG_SEPERATELY, SpriteFeatureSet.Telematics);
        }

        /// <summary>
        /// Called only from GetVersionInfo while it fills a newly loaded instance.
        /// </summary>
        private void AddV(SpriteVersion version)
        {
            _compatibleVersions.Add(version);
        }

        /// <summary>
        /// Unboxing with (uint) throws InvalidCastException if either value is not a boxed uint.
        /// Checks run in order: out of range aborts, 4095 warns, a change asks, an unchanged valid
        /// value passes.
        /// </summary>
        private static WriteCheckResult _wcCasAddress(ParameterSet parameterSet, object writeValue, object readValue)
        {
            // writeValue is the value they are giving us to write
            // readValue is the value that is presently in the Sprite (before we write anything)

            uint ua = (uint)writeValue;
            uint ub = (uint)readValue;

            // Only Abort is offered here, so an address of 0 or above 4095 can never be written.
            if (ua == 0 || ua > 4095)
            {
                return WriteCheckResult.DecisionNeeded(WriteCheckActions.Abort,
                    "The address is not valid, must be between 1-4095.");
            }
            else if (ua == 4095)
            {
                return WriteCheckResult.DecisionNeeded(WriteCheckActions.Skip | WriteCheckActions.Overwrite | WriteCheckActions.Abort,
                    "It is not recommended to set the address to the default 4095.");
            }
            else if (ua != ub)
            {
                return WriteCheckResult.DecisionNeeded(WriteCheckActions.Skip | WriteCheckActions.Overwrite | WriteCheckActions.Abort,
                    string.Format("The address will be changed from {0} to {1}.", ub, ua));
            }

            return WriteCheckResult.NoDecisionNeeded();
        }

        /// <summary>
        /// Same unboxing rule as _wcCasAddress. The valid range is 1 to 1000 and there is no
        /// special default value.
        /// </summary>
        private static WriteCheckResult _wcNdci(ParameterSet parameterSet, object writeValue, object readValue)
        {
            // writeValue is the value they are giving us to write
            // readValue is the value that is presently in the Sprite (before we write anything)

            uint ua = (uint)writeValue;
            uint ub = (uint)readValue;

            // Out of range leaves Abort as the only choice.
            if (ua == 0 || ua > 1000)
            {
                return WriteCheckResult.DecisionNeeded(WriteCheckActions.Abort,
                    "The address is not valid, must be between 1-1000.");
            }
            else if (ua != ub)
            {
                return WriteCheckResult.DecisionNeeded(WriteCheckActions.Skip | WriteCheckActions.Overwrite | WriteCheckActions.Abort,
                    string.Format("The current NDCI is {0}. Are you sure you want to change it to {1}?", ub, ua));
            }

            return WriteCheckResult.NoDecisionNeeded();
        }
    }
}
