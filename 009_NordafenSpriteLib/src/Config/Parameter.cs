/*
 * Models one configurable device parameter by pairing a ParameterDefinition with an instance index
 * and an optional event type. It caches a value in a DataUnion and mirrors that value to a UI
 * control chosen by the definition's DType. GenerateParameters expands version and feature
 * information into the full set of instances. ParseId and ParseValue read an id and a value from a
 * byte buffer, while FormatId and FormatValue write them back, with the value layout chosen by the
 * definition's EType. The Value setter, ParseValue and GetFromControl set HasValue, and
 * SetToControl pushes to the control only once HasValue is set.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Text;

using Nordafen.Common.Controls;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Pds;
using Nordafen.SpriteLib.Protocol;

#endregion

namespace Nordafen.SpriteLib.Config
{
    //------------------------------------------------------------------------------------------------------------------
    //! \brief Sprite Parameter
    public class Parameter
    {
        #region Definitions

        /// <summary>
        /// Bit in _flags that marks a cached value as present; it is set by the Value setter,
        /// ParseValue and GetFromControl.
        /// </summary>
        private const uint HAS_VALUE   = 0x01;
        
        /// <summary>
        /// Bit in _flags exposed through IsValidiated; it is independent of HAS_VALUE, so both can
        /// be set at once.
        /// </summary>
        private const uint VALIDATED    = 0x02;

        #endregion


        #region Static Methods

        /// <summary>
        /// Builds the full parameter list in three passes: event parameters (only with a Telematics feature bit),
        /// alarm parameters, then feature-only parameters. The order of the returned list follows
        /// these passes.
        /// </summary>
        public static List<Parameter> GenerateParameters(VersionInfo versionInfo, SpriteFeature features)
        {
            var parameters = new List<Parameter>();

            // Event parameters are only generated when a Telematics feature bit (TELEMATICS or LOGGING) is set. Alarm and
            // feature-only parameters do not depend on it.
            if ((ushort)(features & SpriteFeatureSet.Telematics) > 0)
            {
                // Generate and add parameters for supported Events.
                foreach (var evtDef in versionInfo.EventDefinitions)
                {
                    // Definitions marked EvtType.ALL apply to every event, while the others apply
                    // only to the event type that matches.
                    var paramDefinitions = versionInfo.ParameterDefinitions.FindAll(
                        parDef => (parDef.EvtType == EvtType.ALL || parDef.EvtType == evtDef.EvtType));

                    // Each event yields Multiplicity instances, and every instance index adds all
                    // matching definitions. With Multiplicity 2 and three definitions, six entries
                    // are added: the three for index 0, then the three for index 1.
                    for (uint i = 0; i < evtDef.Multiplicity; i++)
                    {
                        foreach (var paramDef in paramDefinitions)
                            parameters.Add(GenerateParameter(paramDef, i, evtDef.EvtType));
                    }
                }
            }

            // Generate and add parameters for supported Alarms.
            foreach (var alarmDef in versionInfo.AlarmDefinitions)
            {
                // Definitions whose BaseAlarm is ALL match every alarm; the others match only
                // alarms that share their base alarm.
                var paramDefinitions = versionInfo.ParameterDefinitions.FindAll(
                    pd => (pd.BaseAlarm == CasAlarm.ALL || pd.BaseAlarm == alarmDef.BaseAlarm));

                foreach (var paramDef in paramDefinitions)
                {
                    // For ALL definitions the index is the alarm's own value; otherwise it is the
                    // offset from its base alarm. For example, alarm 12 with base 10 gives index
                    // 2.
                    uint i = 0;
                    if (paramDef.BaseAlarm == CasAlarm.ALL)
                        i = (uint)alarmDef.Alarm;
                    else
                        i = (uint)alarmDef.Alarm - (uint)alarmDef.BaseAlarm;

                    // Alarm parameters carry no event, so the constructor uses this index directly
                    // as the secondary id.
                    parameters.Add(GenerateParameter(paramDef, i, EvtType.NONE));
                }
            }

            // Generate and add parameters that depend only on features.
            foreach (var paramDef in versionInfo.ParameterDefinitions)
            {
                // Only definitions tied to neither an event nor an alarm are considered, and only
                // when they share at least one feature bit with features; each one then yields
                // Multiplicity instances.
                if (paramDef.EvtType == EvtType.NONE && paramDef.BaseAlarm == CasAlarm.NONE
                    && (ushort)(features & paramDef.Features) > 0)
                {
                    for (uint i = 0; i < paramDef.Multiplicity; i++)
                        parameters.Add(GenerateParameter(paramDef, i, EvtType.NONE));
                }
            }

            return parameters;
        }

        /// <summary>
        /// Reorders the arguments into the constructor's (definition, event, index) order.
        /// </summary>
        private static Parameter GenerateParameter(ParameterDefinition def, uint ix, EvtType evt)
        {
            return new Parameter(def, evt, ix);
        }

        #endregion


        #region Data

        //! Cached Value
        private uint _flags;
        /// <summary>
        /// Union storage for the cached value. Which overlay is meaningful (UInt, Double, Bool,
        /// DDU, Opaque8, FormSegment or PolygonSegment) depends on the definition's EType.
        /// </summary>
        private DataUnion _value;

        ///------------------------------------------------------------------------------------------------------------
        /// UI Control for Parameter
        ///------------------------------------------------------------------------------------------------------------
        private ParameterControl _control;

        ///------------------------------------------------------------------------------------------------------------
        /// Parameter Definition. Read only.
        ///------------------------------------------------------------------------------------------------------------
        private ParameterDefinition _definition;

        /// <summary>
        /// Zero-based instance index: the copy number within Multiplicity, or the offset from the
        /// base alarm for alarm parameters.
        /// </summary>
        private uint _index;

        /// <summary>
        /// Wire identifier set once in the constructor and written by FormatId. Primary holds the
        /// PType, and Secondary holds the index or the event code.
        /// </summary>
        private ParameterId _id;

        /// <summary>
        /// EvtType.NONE for alarm and feature-only parameters; GetDisplayName and
        /// GetFileDescription both branch on it.
        /// </summary>
        private EvtType _evtType;

        #endregion


        #region Public

        //--------------------------------------------------------------------------------------------------------------
        /// Indicates that the cached value is valid
        //--------------------------------------------------------------------------------------------------------------
        public bool HasValue
        {
            get { return (_flags & HAS_VALUE) != 0; }
            // Sets or clears only the HAS_VALUE bit, leaving VALIDATED untouched.
            set { _flags = (value) ? _flags | HAS_VALUE : _flags & ~HAS_VALUE; }
        }

        //--------------------------------------------------------------------------------------------------------------
        /// Indicates that the value has been validated.
        //--------------------------------------------------------------------------------------------------------------
        public bool IsValidiated
        {
            get { return (_flags & VALIDATED) != 0; }
            // Sets or clears only the VALIDATED bit, leaving HAS_VALUE untouched.
            set { _flags = (value) ? _flags | VALIDATED : _flags & ~VALIDATED; }
        }

        //--------------------------------------------------------------------------------------------------------------
        /// Current value of the parameter.  
        //--------------------------------------------------------------------------------------------------------------
        public DataUnion Value
        {
            get { return _value; }
            // Storing a value marks it present and pushes it straight to the control, so the UI
            // follows programmatic updates.
            set { _value = value; HasValue = true; SetToControl(); }
        }

        public ParameterControl Control { get { return _control; } }

        public ParameterDefinition Def { get { return _definition; } }

        public uint Index { get { return _index; } }

        public ParameterId Id { get { return _id; } }

        public EvtType EvtType { get { return _evtType; } }
        
        /// <summary>
        /// The same PType also becomes _id.Primary in the constructor.
        /// </summary>
        public PType Type { get { return _definition.PType; } }
        
        public bool CanWriteToSprite
        {
            get
            {
                // Writable unless the type lies in the form range FORM_MIN..FORM_MAX. Types in that
                // range are written only when the FormSegment overlay holds a valid form.
                return (_definition.PType < PType.FORM_MIN || _definition.PType > PType.FORM_MAX)
                    || _value.FormSegment.IsValid();
            }
        }


        //! Constructor.
        public Parameter(ParameterDefinition definition, EvtType evtType, uint index)
        {
            _definition = definition;
            _index = index;
            _evtType = evtType;
            // Clears the union through its Double overlay before any type-specific overlay is set
            // below.
            _value.Double = 0;

            _id.Primary = (uint)_definition.PType;
            // Without an event, Secondary is the plain index. With an event, it is the event code
            // (SpriteEvt.Code: the index scaled by 128 added to the event value); for example,
            // event 2 and index 3 give 2 + 384 = 386.
            _id.Secondary = (evtType == EvtType.NONE) ? index : new SpriteEvt(evtType, index).Code;

            // Form and polygon parameters start from an empty segment rather than from the zeroed
            // union.
            if (_definition.EType == EType.FORM)
                _value.FormSegment = FormSegment.Empty();
            else if (_definition.EType == EType.POLYGON)
                _value.PolygonSegment = PolygonSegment.Empty();

            // Runs last because the control needs GetDisplayName, which reads _definition, _index
            // and _evtType as assigned above.
            CreateControl();
        }

        /// <summary>
        /// Builds the UI control that matches the definition's DType, and returns early if a
        /// control already exists. A DType with no case leaves _control null, which triggers the
        /// exception at the end.
        /// </summary>
        void CreateControl()
        {
            if (_control != null)
                return;

            switch (_definition.DType)
            {
                case DType.UInt:
                    _control = new ParameterControlUInt(GetDisplayName(), _definition.Description, _definition.Units);
                    break;

                case DType.Double:
                    _control = new ParameterControlDouble(GetDisplayName(), _definition.Description, _definition.Units);
                    break;

                case DType.Bitmask:
                    _control = new ParameterControlBitmask(GetDisplayName(), _definition.Description,
                                                           _definition.BitValues);
                    break;

                case DType.Circle:
                    _control = new ParameterControlWaypoint(GetDisplayName(), _definition.Description);
                    break;

                case DType.IPAddress:
                    _control = new ParameterControlIpAddress(GetDisplayName(), _definition.Description);
                    break;

                case DType.CheckBox:
                    _control = new ParameterControlCheckBox(GetDisplayName(), _definition.Description);
                    break;

                case DType.MototrboId:
                    _control = new ParameterControlMototrboId(GetDisplayName(), _definition.Description, (_definition.DisableFlag == false));
                    break;

                case DType.Channel:
                    _control = new ParameterControlChannel(GetDisplayName(), _definition.Description);
                    break;

                case DType.Mpt1327Address:
                    _control = new ParameterControlMpt1327Address(GetDisplayName(), _definition.Description);
                    break;

                case DType.XYZ:
                    _control = new ParameterControlXYZ(GetDisplayName(), _definition.Description);
                    break;

                case DType.ComboBox:
                    _control = new ParameterControlComboBox(GetDisplayName(), _definition.Description, _definition.BitValues);
                    break;

                case DType.String:
                    _control = new ParameterControlString(GetDisplayName(), _definition.Description, _definition.Units);
                    break;
                
                case DType.Form:
                    _control = new ParameterControlForm(GetDisplayName(), _definition.Description);
                    // Only the first form instance (index 0) starts visible; every other instance
                    // is created hidden.
                    _control.Visible = (_index == 0);
                    break;

                case DType.Polygon:
                    _control = new ParameterControlPolygon(GetDisplayName(), _definition.Description);
                    // Only polygon index 0 starts visible, as with forms.
                    _control.Visible = (_index == 0);
                    break;

                case DType.NexedgeId:
                    _control = new ParameterControlNexedgeId(GetDisplayName(), _definition.Description, (_definition.DisableFlag == false));
                    break;
            }

            if (_control == null)
                throw new Exception("Could not create Control for a parameter.");
        }

        public override string ToString()
        {
            return string.Format("{0}, ix={1}", _definition.Name, _index);
        }

        /// <summary>
        /// Builds a one-line summary of name, optional 1-based number, optional event, value and
        /// units. For example, index 1 of a three-instance parameter "Speed" with value 5 and units
        /// "km/h" gives "Speed #2 -&gt; 5 km/h".
        /// </summary>
        public string GetFileDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_definition.Name + " ");
            if (_definition.Multiplicity > 1)
                sb.Append(string.Format("#{0} ", (_index + 1)));

            if (_evtType != EvtType.NONE)
                sb.Append(string.Format("({0}) ", _evtType));

            sb.Append(string.Format("-> {0} ", GetValueAsString()));
            sb.Append(_definition.Units);
            return sb.ToString();
        }

        /// <summary>
        /// The " #n" suffix uses a 1-based index and is added only for multi-instance, non-event
        /// parameters outside the form range and the 1000-1999 range (polygons and alarms).
        /// </summary>
        public string GetDisplayName()
        {
            string name = _definition.Name;
            // Event instances keep the bare name, as does any parameter with a single instance.
            if (_definition.Multiplicity > 1 && _evtType == EvtType.NONE)
            {
                if (_definition.PType < PType.FORM_MIN || _definition.PType > PType.FORM_MAX)
                {
                    // Excludes PTypes from POLYGON_0 up to just below TR_DELAY_BETWEEN_POLL_MS.
                    // For example, index 2 of a plain multi-instance parameter "Rate" gives "Rate
                    // #3".
                    if (_definition.PType < PType.POLYGON_0 || _definition.PType >= PType.TR_DELAY_BETWEEN_POLL_MS)
                        name += " #" + (_index + 1);
                }
            }
            return name;
        }

        /// <summary>
        /// Formats the cached value according to EType. The 8-bit and 16-bit types mask the stored
        /// uint, so a UInt of 0x1234 shows as 52 (0x34) for U8_U8. Masks print as eight hex digits,
        /// so 255 gives 000000FF. A circle prints latitude, longitude, then DDU.UInt. Any other
        /// EType returns an empty string.
        /// </summary>
        public string GetValueAsString()
        {
            switch (_definition.EType)
            {
                case EType.BOOL_BOOL:
                    return _value.Bool.ToString();

                case EType.U8_U8:
                    { uint c = _value.UInt & 0xFF; return c.ToString(); }

                case EType.U16_U16:
                    { uint c = _value.UInt & 0xFFFF; return c.ToString(); }

                case EType.UINTVAR_DBLx10:
                    return _value.Double.ToString();

                case EType.UINTVAR_U32:
                case EType.U32_U32:
                    return _value.UInt.ToString();

                case EType.VARBITMASK_U32:
                case EType.VALUEMASK_U32:
                    return string.Format("{0:X8}", _value.UInt);

                case EType.CIRCLE:
                    return string.Format("{0}, {1}, {2}", _value.DDU.Double1, _value.DDU.Double2, _value.DDU.UInt);

                case EType.LAT_DBL:
                case EType.LNG_DBL:
                    return _value.Double.ToString();

                case EType.OPAQUE8:
                    return Conversions.ToString(_value.Opaque8, 0);

                case EType.FORM:
                    if (_value.FormSegment.IsValid())
                        return string.Format("Form ID {0}, Revision {1}", _value.FormSegment.FormID, _value.FormSegment.Revision);
                    else
                        return "No Form";

                case EType.POLYGON:
                    if (_value.PolygonSegment.IsValid())
                        return string.Format("Polygon ID {0}", _value.PolygonSegment.PolygonID);
                    else
                        return "No Polygon";

                default:
                    return ""; 
            }
        }

        /// <summary>
        /// Returns false without touching the control when no value is cached or no control exists;
        /// otherwise it pushes the value and returns true.
        /// </summary>
        public bool SetToControl()
        {
            if (!HasValue)
                return false;

            if (_control == null)
                return false;

            _control.SetValue(_value);
            return true;
        }

        public bool GetFromControl()
        {
            DataUnion temp = new DataUnion();
            // Validates into a temporary so that a rejected input leaves the cached value and
            // HasValue unchanged.
            if (_control.ValidateAndGet(ref temp) == false)
                return false;

            _value = temp;

            HasValue = true;
            return true;
        }

        #endregion


        #region Parse and Format

        /// <summary>
        /// Reads Primary, then Secondary, as uintvars through a local copy of the index; ix_p
        /// advances only when both reads succeed. id.Primary is assigned after the first read,
        /// before the second is attempted.
        /// </summary>
        public static bool   ParseId(ref ParameterId id, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            uint temp = 0;
            if (!SpriteParse.uintvar(ref temp, buf, max_len, ref ix))
                return false;

            id.Primary = temp;

            if (!SpriteParse.uintvar(ref temp, buf, max_len, ref ix))
                return false;

            id.Secondary = temp;

            ix_p = ix;
            return true;
        }

        /// <summary>
        /// Decodes one value, with the layout chosen by EType, into a fresh DataUnion. Every read
        /// goes through the local ix, and ix_p is updated only after the whole value has parsed, so
        /// when false is returned the caller's position is unchanged. An EType without a case
        /// returns false.
        /// </summary>
        public bool ParseValue(byte[] buf, uint max_len, ref uint ix_p, out DataUnion value)
        {
            uint ix = ix_p;

            byte u8 = 0;
            ushort u16 = 0;
            uint uint32 = 0;
            value = new DataUnion();
            switch (_definition.EType)
            {
                case EType.BOOL_BOOL:
                    {
                        if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
                            return false;
                        // Any non-zero byte decodes as true.
                        value.Bool = (u8 > 0) ? true : false;
                    } break;

                case EType.U8_U8:
                    {
                        if (!SpriteParse.U8(ref u8, buf, max_len, ref ix))
                            return false;
                        value.UInt = u8;
                    } break;

                case EType.U16_U16:
                    {
                        if (!SpriteParse.U16(ref u16, buf, max_len, ref ix))
                            return false;
                        value.UInt = u16;
                    } break;

                case EType.UINTVAR_DBLx10:
                    {
                        if (!SpriteParse.uintvar(ref uint32, buf, max_len, ref ix))
                            return false;
                        // The wire carries tenths, so a value of 125 becomes 12.5.
                        value.Double = (double)uint32 / 10.0;
                    } break;

                case EType.UINTVAR_U32:
                    {
                        if (!SpriteParse.uintvar(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.UInt = uint32;
                    } break;

                case EType.U32_U32:
                    {
                        if (!SpriteParse.U32(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.UInt = uint32;
                    } break;

                // The first U32 becomes the value. The second is read only to move past it, and
                // its content is discarded; FormatValue writes 0xFFFFFFFF in that slot.
                case EType.VALUEMASK_U32:
                    {
                        if (!SpriteParse.U32(ref uint32, buf, max_len, ref ix))
                            return false;

                        value.UInt = uint32;

                        if (!SpriteParse.U32(ref uint32, buf, max_len, ref ix))
                            return false;
                    } break;

                case EType.VARBITMASK_U32:
                    {
                        if (!SpriteParse.bitmaskvar(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.UInt = uint32;
                    } break;

                // Reads latitude, then longitude, as U32s converted to doubles, then a uintvar
                // stored in DDU.UInt.
                case EType.CIRCLE:
                    {
                        if (!SpriteParse.U32(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.DDU.Double1 = SpriteConversions.Lat_Spr_2_Dbl(uint32);

                        if (!SpriteParse.U32(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.DDU.Double2 = SpriteConversions.Lon_Spr_2_Dbl(uint32);

                        if (!SpriteParse.uintvar(ref uint32, buf, max_len, ref ix))
                            return false;

                        value.DDU.UInt = uint32;
                    } break;

                case EType.LAT_DBL:
                    {
                        if (!SpriteParse.U32(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.Double = SpriteConversions.Lat_Spr_2_Dbl(uint32);
                    } break;

                case EType.LNG_DBL:
                    {
                        if (!SpriteParse.U32(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.Double = SpriteConversions.Lon_Spr_2_Dbl(uint32);
                    } break;

                case EType.OPAQUE8:
                    {
                        // Always reads exactly 8 bytes into a newly allocated array, which then
                        // becomes the Opaque8 overlay.
                        byte[] d = new byte[8];
                        if (!SpriteParse.opaqueN( d, 8, buf, max_len, ref ix ))
                            return false;
                        value.Opaque8 = d;
                    } break;

                case EType.FORM:
                    {
                        // Fields are read straight into the new segment: id and revision as bytes,
                        // the mask and total length as U16s, then always MAX_SEGMENT_LENGTH bytes
                        // of buffer whatever TotalLength holds.
                        value.FormSegment = FormSegment.Empty();

                        if (!SpriteParse.U8(ref value.FormSegment.FormID, buf, max_len, ref ix))
                            return false;
                        if (!SpriteParse.U8(ref value.FormSegment.Revision, buf, max_len, ref ix))
                            return false;
                        if (!SpriteParse.U16(ref value.FormSegment.ValidSegmentMask, buf, max_len, ref ix))
                            return false;
                        if (!SpriteParse.U16(ref value.FormSegment.TotalLength, buf, max_len, ref ix))
                            return false;

                        if (!SpriteParse.opaqueN(value.FormSegment.Buffer, FormSegment.MAX_SEGMENT_LENGTH,
                                                 buf, max_len, ref ix))
                        {
                            return false;
                        }
                    } break;


                case EType.POLYGON:
                    {
                        // Signature, id and total length are uintvars and the mask is a U16. A
                        // length byte then sets how many buffer bytes follow, so this buffer read
                        // varies in size, unlike the fixed-size form buffer.
                        value.PolygonSegment = PolygonSegment.Empty();
                        
                        if (!SpriteParse.uintvar(ref value.PolygonSegment.Signature, buf, max_len, ref ix))
                            return false;

                        if (!SpriteParse.uintvar(ref uint32, buf, max_len, ref ix))
                            return false;
                        // The cast keeps the low 16 bits of the uintvar, as it also does for
                        // TotalLength below.
                        value.PolygonSegment.PolygonID = (ushort)uint32;

                        if (!SpriteParse.U16(ref value.PolygonSegment.ValidSegmentMask, buf, max_len, ref ix))
                            return false;

                        if (!SpriteParse.uintvar(ref uint32, buf, max_len, ref ix))
                            return false;
                        value.PolygonSegment.TotalLength = (ushort)uint32;

                        byte len = 0;
                        if (!SpriteParse.U8(ref len, buf, max_len, ref ix))
                            return false;

                        value.PolygonSegment.SegmentLength = len;

                        if (!SpriteParse.opaqueN(value.PolygonSegment.Buffer, len, buf, max_len, ref ix))
                            return false;
                    } break;

                default:
                    return false;
            }


            // Reached only when every read for the EType succeeded.
            ix_p = ix;
            return true;
        }

        /// <summary>
        /// Commits the decoded value to _value and HasValue only on success. Unlike the Value
        /// setter, it does not push to the control, so call SetToControl afterwards to refresh the
        /// UI.
        /// </summary>
        public bool ParseValue(byte[] buf, uint max_len, ref uint ix_p)
        {
            DataUnion temp;
            if (ParseValue(buf, max_len, ref ix_p, out temp) == true)
            {
                _value = temp;
                HasValue = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors ParseId by writing Primary, then Secondary, as uintvars; ix_p advances only when
        /// both writes succeed.
        /// </summary>
        public bool  FormatId(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            uint temp;

            temp = _id.Primary;
            if (SpriteFormat.uintvar(ref temp, buf, max_len, ref ix) == false)
                return false;

            temp = _id.Secondary;
            if (SpriteFormat.uintvar(ref temp, buf, max_len, ref ix) == false)
                return false;

            ix_p = ix;
            return true;
        }


        /// <summary>
        /// Mirrors ParseValue by writing _value in the layout EType selects, through a local index.
        /// After a failed write some bytes may already be in buf, but ix_p is not advanced. An
        /// EType without a case returns false.
        /// </summary>
        public bool FormatValue(byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            byte u8 = 0;
            ushort u16 = 0;
            uint u32 = 0;

            switch (_definition.EType)
            {
                case EType.BOOL_BOOL:
                    {
                        u8 = _value.Bool ? (byte)1 : (byte)0;
                        if (SpriteFormat.U8(ref u8, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.U8_U8:
                    {
                        // The narrowing cast keeps only the low bits, so UInt 300 is written as
                        // 44; U16_U16 below likewise keeps 16 bits.
                        u8 = (byte)_value.UInt;
                        if (SpriteFormat.U8(ref u8, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.U16_U16:
                    {
                        u16 = (ushort)_value.UInt;
                        if (SpriteFormat.U16(ref u16, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.UINTVAR_DBLx10:
                    {
                        // Scales to tenths and truncates in the cast, so 12.57 becomes 125 and
                        // reads back as 12.5.
                        u32 = (uint)(_value.Double * 10.0);
                        if (SpriteFormat.uintvar(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.UINTVAR_U32:
                    {
                        u32 = _value.UInt;
                        if (SpriteFormat.uintvar(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.U32_U32:
                    {
                        u32 = _value.UInt;
                        if (SpriteFormat.U32(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.VALUEMASK_U32:
                    {
                        u32 = _value.UInt;
                        if (SpriteFormat.U32(ref u32, buf, max_len, ref ix) == false)
                            return false;

                        // The second word is always written as all ones, whatever the value.
                        u32 = 0xFFFFFFFF;
                        if (SpriteFormat.U32(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.VARBITMASK_U32:
                    {
                        u32 = _value.UInt;
                        if (SpriteFormat.bitmaskvar(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.CIRCLE:
                    {
                        // Converts the doubles back with the Dbl_2_Spr functions, the reverse
                        // direction of the Spr_2_Dbl calls in ParseValue.
                        u32 = SpriteConversions.Lat_Dbl_2_Spr(_value.DDU.Double1);
                        if (SpriteFormat.U32(ref u32, buf, max_len, ref ix) == false)
                            return false;

                        u32 = SpriteConversions.Lon_Dbl_2_Spr(_value.DDU.Double2);
                        if (SpriteFormat.U32(ref u32, buf, max_len, ref ix) == false)
                            return false;

                        u32 = _value.DDU.UInt;
                        if (SpriteFormat.uintvar(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.LAT_DBL:
                    {
                        u32 = SpriteConversions.Lat_Dbl_2_Spr(_value.Double);
                        if (SpriteFormat.U32(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.LNG_DBL:
                    {
                        u32 = SpriteConversions.Lon_Dbl_2_Spr(_value.Double);
                        if (SpriteFormat.U32(ref u32, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.OPAQUE8:
                    {
                        if (SpriteFormat.opaqueN(_value.Opaque8, 8, buf, max_len, ref ix) == false)
                            return false;
                    } break;

                case EType.FORM:
                    {
                        // Writes directly from _value's segment fields, including the full
                        // MAX_SEGMENT_LENGTH buffer, matching the fixed-size read in ParseValue.
                        if (!SpriteFormat.U8(ref _value.FormSegment.FormID, buf, max_len, ref ix))
                            return false;
                        if (!SpriteFormat.U8(ref _value.FormSegment.Revision, buf, max_len, ref ix))
                            return false;
                        if (!SpriteFormat.U16(ref _value.FormSegment.ValidSegmentMask, buf, max_len, ref ix))
                            return false;
                        if (!SpriteFormat.U16(ref _value.FormSegment.TotalLength, buf, max_len, ref ix))
                            return false;
                        if (!SpriteFormat.opaqueN(_value.FormSegment.Buffer, FormSegment.MAX_SEGMENT_LENGTH,
                                                 buf, max_len, ref ix))
                        {
                            return false;
                        }
                    } break;

                case EType.POLYGON:
                    {
                        if (!SpriteFormat.uintvar(ref _value.PolygonSegment.Signature, buf, max_len, ref ix))
                            return false;

                        u32 = _value.PolygonSegment.PolygonID;
                        if (!SpriteFormat.uintvar(ref u32, buf, max_len, ref ix))
                            return false;

                        if (!SpriteFormat.U16(ref _value.PolygonSegment.ValidSegmentMask, buf, max_len, ref ix))
                            return false;

                        u32 = _value.PolygonSegment.TotalLength;
                        if (!SpriteFormat.uintvar(ref u32, buf, max_len, ref ix))
                            return false;

                        // SegmentLength is narrowed to a byte, and that same byte sets the buffer
                        // length written below, so the prefix and the data always agree.
                        u8 = (byte)_value.PolygonSegment.SegmentLength;

                        if (!SpriteFormat.U8(ref u8, buf, max_len, ref ix))
                            return false;

                        if (!SpriteFormat.opaqueN(_value.PolygonSegment.Buffer, u8, buf, max_len, ref ix))
                            return false;
                    } break;

                default:
                    return false;
            }

            // Reached only when every write for the EType succeeded.
            ix_p = ix;
            return true;
        }

        #endregion
    }
}
