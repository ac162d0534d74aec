using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Nordafen;
using Nordafen.Common.Controls;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Config
{
    /// <summary>
    /// Holds the parameters and group panels built for one firmware version, platform and feature
    /// set. Get keeps only one instance cached, so a request that is not compatible replaces the
    /// previous set.
    /// </summary>
    public class ParameterSet
    {
        private List<GroupPanel> _groupPanels;
        private List<Parameter> _parameters;
        private SpriteVersion _version;
        private VersionInfo _versionInfo;
        private SpritePlatform _platform;
        private bool _isLoaded;
        private SpriteFeature _features;

        public List<GroupPanel> GroupPanels
        {
            get { return _groupPanels; }
        }
        public List<Parameter> Parameters
        {
            get { return _parameters; }
        }
        public SpriteVersion Version {
            get { return _version; }
            set
            {
                // A version outside the compatible list is silently ignored, so the property keeps
                // its old value rather than throwing.
                if (_versionInfo.CompatibleVersions.Contains(value) == true)
                    _version = value;
            }
        }
        public SpritePlatform Platform
        {
            get { return _platform; }
        }
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set { _isLoaded = value; }
        }
        public SpriteFeature Features
        {
            get { return _features; }
        }
        public List<WriteCheck> WriteChecks
        {
            get { return _versionInfo.WriteChecks; }
        }

        private static ParameterSet _currentParameterSet;
        /// <summary>
        /// The cached set is reused only when the features match exactly and the version and
        /// platform are compatible; otherwise a new set is built and becomes the cached one.
        /// </summary>
        public static ParameterSet Get(SpriteVersion version, SpritePlatform platform, SpriteFeature features) {

            // See if our cached ParameterSet is already for the request version and platform type.
            if (_currentParameterSet != null && _currentParameterSet.IsCompatible(version, platform, features) == true)
                return _currentParameterSet;

            // nope, generate a new one.
            _currentParameterSet = new ParameterSet(version, platform, features);

            return _currentParameterSet;
        }

        private ParameterSet(SpriteVersion version, SpritePlatform platform, SpriteFeature features)
        {
            // A null version is rejected here, while the IsCompatible overloads return false for
            // it instead.
            if (version == null)
                throw new ArgumentException("Version not provided");
            VersionInfo versionInfo = VersionInfo.GetVersionInfo(version, platform);
            if (versionInfo == null)
                throw new Exception(string.Format("Sprite version {0} is not recognized. You may need an updated Sprite Configurator.", version));

            // Panels are generated from the parameter list, so the parameters must exist before
            // GenerateGroupPanels runs.
            _parameters = Parameter.GenerateParameters(versionInfo, features);
            _groupPanels = GroupPanel.GenerateGroupPanels(_parameters, versionInfo);
            this._version = version;
            this._platform = platform;
            this._versionInfo = versionInfo;
            this._features = features;
        }

        public bool IsCompatible(SpriteVersion version, SpritePlatform platform)
        {
            if (version == null)
                return false;
            return _versionInfo.IsCompatible(version, platform);
        }

        public bool IsCompatible(SpriteVersion version, SpritePlatform platform, SpriteFeature features)
        {
            if (version == null)
                return false;
            // Features must match exactly, unlike version and platform, which only need to be
            // compatible.
            if (features != this._features)
                return false;
            return _versionInfo.IsCompatible(version, platform);
        }

        /// <summary>
        /// Lazily yields arrays of at most maxChunkSize parameters, in input order. A parameter
        /// marked Seperately always goes out alone. For example, with max 3 and A, B, S (separate),
        /// C, the chunks are [A,B], [S], [C]. Empty input yields nothing.
        /// </summary>
        public static IEnumerable SplitIntoChunks(List<Parameter> parameters, int maxChunkSize, bool forWriting)
        {
            List<Parameter> chunk = new List<Parameter>();

            foreach (Parameter p in parameters)
            {
                // When writing, parameters that cannot be written are skipped, so they neither
                // take up chunk space nor trigger a split.
                if (forWriting == true && p.CanWriteToSprite == false)
                    continue;

                // if parameter should be sent by itself, send any previous parameters ad chunk, 
                // and then send out this parameter
                if (p.Def.Seperately == true && chunk.Count > 0)
                {
                    yield return chunk.ToArray();
                    chunk = new List<Parameter>();
                }
                chunk.Add(p);

                // if we have an excessive number of parameters, split them up
                if (p.Def.Seperately == true || chunk.Count >= maxChunkSize)
                {
                    yield return chunk.ToArray();
                    chunk = new List<Parameter>();
                }
            }

            // do we have any remaining parameters to send?
            if (chunk.Count > 0)
            {
                yield return chunk.ToArray();
            }
        }

        public void ClearValues()
        {
            foreach(Parameter p in _parameters)
            {
                p.HasValue = false;
            }
        }
        /// <summary>
        /// Linear search that returns the first match, or null when the id is not present.
        /// </summary>
        public Parameter Get(ParameterId id)
        {
            foreach (Parameter p in _parameters)
            {
                if (p.Id == id)
                    return p;
            }
            return null;
        }
        /// <summary>
        /// Matches by reference to the control and returns null when no parameter owns it.
        /// </summary>
        public Parameter Get(ParameterControl pc)
        {
            foreach (Parameter p in _parameters)
            {
                if (pc == p.Control)
                    return p;
            }
            return null;
        }


        // Map of segmented parameters, first index is PType (FORM type)
        // 2nd is set of segment numbers that have a Form defined.
        public Dictionary<PType, Parameter[]> GetFormSegments()
        {

            Dictionary<PType, Parameter[]> segs = new Dictionary<PType, Parameter[]>();

            foreach (Parameter p in _parameters)
            {
                if (p.Def.EType != EType.FORM)
                    continue;
                // FORM segments use indexes 0 to 7. A higher index means the definition is
                // inconsistent, so this throws rather than dropping the entry.
                if (p.Index >= 8u)
                    throw new LogicException("too many segments defined");
                if (!segs.ContainsKey(p.Def.PType))
                    segs[p.Def.PType] = new Parameter[8];

                // If two parameters share a type and index, the later one overwrites the earlier
                // one.
                segs[p.Def.PType][p.Index] = p;
            }

            // remove all Dictionary parameter sets that are missing any of the segments.
            foreach (PType type in segs.Keys.ToArray()) // cloned, so we don't mess up the iterator when we remove entries
            {
                Parameter[] set = segs[type];
                bool allexist = true;
                for (int i=0; i< 8; i++)
                {
                    if (set[i] == null)
                        allexist = false;
                }
                // Only types with all eight segments present are returned, so callers can index 0
                // to 7 without null checks.
                if (allexist == false)
                    segs.Remove(type);
            }

            return segs;
        }

        // Map of segmented parameters, first index is PType (Polygon type)
        // 2nd is set of segment numbers that have a Polygon defined.
        public Dictionary<PType, Parameter[]> GetPolygonSegments()
        {

            Dictionary<PType, Parameter[]> segs = new Dictionary<PType, Parameter[]>();

            foreach (Parameter p in _parameters)
            {
                if (p.Def.EType != EType.POLYGON)
                    continue;
                // Polygons have a single segment, so any index other than 0 throws.
                if (p.Index >= 1u)
                    throw new LogicException("too many segments defined");
                if (!segs.ContainsKey(p.Def.PType))
                    segs[p.Def.PType] = new Parameter[1];

                segs[p.Def.PType][p.Index] = p;
            }

            // remove all Dictionary parameter sets that are missing any of the segments.
            foreach (PType type in segs.Keys.ToArray()) // cloned, so we don't mess up the iterator when we remove entries
            {
                Parameter[] set = segs[type];
                bool allexist = true;
                for (int i = 0; i < 1; i++)
                {
                    if (set[i] == null)
                        allexist = false;
                }
                if (allexist == false)
                    segs.Remove(type);
            }

            return segs;
        }
    }
}
