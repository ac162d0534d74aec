/*
 * Holds the fixed identifiers and display text for a device configuration editor. The public
 * negative group IDs sit apart from the private positive group IDs. Group names end in a single
 * '|'. Most parameter descriptors carry four '|'-separated fields: a prefix, a display name, a
 * unit and help text. Event and alarm descriptions are "Name|Description" pairs. The prefix is
 * empty or one of "r", "t" or "tr". The class holds only compile-time constants, so there is no
 * state to share and no order in which members must be used. Any change to a string changes its
 * displayed text.
 */
using System;
using System.Runtime.InteropServices;

namespace Nordafen.SpriteLib.Config
{
    /// <summary>
    /// VersionInfo
    /// </summary>
    public partial class VersionInfo
    {
        // Special group IDs
        /// <summary>
        /// Root group ID
        /// </summary>
        public const int ROOT_GID = -1;
        /// <summary>
        /// Miscellaneous group ID
        /// </summary>
        public const int MISC_GID = -2;
        /// <summary>
        /// Event group ID
        /// </summary>
        public const int EVENT_GID = -3;
        /// <summary>
        /// Alarm group ID
        /// </summary>
        public const int ALARM_GID = -4;

        // Group names
        private const string _gMandown = "Man Down|";
        /// <summary>
        /// Like every group name in this block, this ends in one trailing '|'. String.Split('|') on
        /// "Heartbeat|" gives two elements, "Heartbeat" and an empty string. That is the same
        /// two-field shape as the event descriptions further down, but with the second field left
        /// empty.
        /// </summary>
        private const string _gHeartbeat = "Heartbeat|";
        /// <summary>
        /// The group name is a single field plus the trailing separator. Dropping the '|' would
        /// change the element count that a split on '|' produces from two to one.
        /// </summary>
        private const string _gBandwidth = "Bandwidth|";
        /// <summary>
        /// The qualifier in parentheses is part of the name field. It is the only thing that tells
        /// this group apart from _gPolygons, so a comparison on the leading word "Waypoints" alone
        /// matches both groups.
        /// </summary>
        private const string _gWaypoints = "Waypoints (Circle)|";
        /// <summary>
        /// This pairs with _idPolygons (19) and not with _idWaypoints (4). The circle and polygon
        /// waypoint groups have separate IDs even though their names share the "Waypoints" prefix.
        /// </summary>
        private const string _gPolygons = "Waypoints (Polygon)|";
        /// <summary>
        /// The display name "Host Application" is referred to by name inside the help text of
        /// _pRioFlags. Renaming it here leaves that help text pointing at a tab label that no
        /// longer matches.
        /// </summary>
        private const string _gServer = "Host Application|";
        /// <summary>
        /// The display name "Expert" differs from the identifier's own wording. Match this group by
        /// the constant, not by searching for the word in its name.
        /// </summary>
        private const string _gTechnical = "Expert|";
        /// <summary>
        /// "Data Revert|" is also the ending of _gSpriteDataRevert ("Sprite Data Revert|"). An
        /// EndsWith or Contains test on this string matches both groups; only an exact comparison
        /// keeps them apart.
        /// </summary>
        private const string _gMototrboDataRevert = "Data Revert|";
        /// <summary>
        /// The name field holds two words with a space. A split on '|' keeps it whole, while a
        /// split on whitespace would break it.
        /// </summary>
        private const string _gMototrboCapacityPlus = "Capacity Plus|";
        /// <summary>
        /// This pairs with _idPassthru (10). Its name shares the word "Passthru" with several
        /// parameter names in the bandwidth block, so a text search on the word finds those too.
        /// </summary>
        private const string _gPassthru = "Passthru|";
        /// <summary>
        /// This pairs with _idRio (11). The parameters whose help text speaks of "One Touch"
        /// (_pRioEnabled and the rest) use the same wording as this group name.
        /// </summary>
        private const string _gRio = "One Touch Telemetry|";
        /// <summary>
        /// The name field is a single word. Together with _gCasRf, it sits beside the positive IDs
        /// 13 and 14 declared below.
        /// </summary>
        private const string _gCasAddress = "Addressing|";
        /// <summary>
        /// This is the shortest group name, two characters before the separator. Split on '|', it
        /// still yields two elements.
        /// </summary>
        private const string _gCasRf = "RF|";
        /// <summary>
        /// This pairs with _idForms (15). The four form slot parameters _pForm1 to _pForm4 carry
        /// the same help text.
        /// </summary>
        private const string _gForms = "Forms|";
        /// <summary>
        /// This pairs with _idReaders (17). The reader parameters below use the _pTr and _pTlnc
        /// prefixes in their identifiers.
        /// </summary>
        private const string _gReaders = "Readers|";
        /// <summary>
        /// This pairs with _idNodeService (16). The _NODE variants of the base address and port
        /// parameters name the same service in their help text.
        /// </summary>
        private const string _gNodeService = "Node Service|";
        /// <summary>
        /// This pairs with _idSpriteRevert (18). The two identifiers are worded differently, so
        /// pair them by meaning, not by exact suffix. The name contains _gMototrboDataRevert's name
        /// as its ending.
        /// </summary>
        private const string _gSpriteDataRevert = "Sprite Data Revert|";

        // Group IDs
        private const int _idMandown = 1;
        /// <summary>
        /// Together the positive IDs take the values 1 to 19 with 7 absent, 18 values in all, each
        /// used once. They are positive, so they cannot collide with the four negative special IDs
        /// declared above.
        /// </summary>
        private const int _idHeartbeat = 2;
        /// <summary>
        /// The declaration order is mostly numeric up to 11, then jumps (15, 18, 19, 12, …). Check
        /// a new value against the whole list, not just the neighbouring lines.
        /// </summary>
        private const int _idBandwidth = 3;
        /// <summary>
        /// Circle waypoints have ID 4 while polygon waypoints have ID 19. The two kinds of waypoint
        /// are not numbered next to each other.
        /// </summary>
        private const int _idWaypoints = 4;
        /// <summary>
        /// ID 5 pairs with the "Host Application" display name in _gServer.
        /// </summary>
        private const int _idServer = 5;
        /// <summary>
        /// ID 6 pairs with the "Expert" display name in _gTechnical. The next declared value is 8,
        /// so 7 is the one unused value in the 1 to 19 range.
        /// </summary>
        private const int _idTechnical = 6;
        /// <summary>
        /// The values resume at 8 after the gap at 7.
        /// </summary>
        private const int _idMototrboDataRevert = 8;
        /// <summary>
        /// ID 9 is the last of the first run of consecutive values, 8 to 11.
        /// </summary>
        private const int _idMototrboCapacityPlus = 9;
        /// <summary>
        /// ID 10 pairs with _gPassthru.
        /// </summary>
        private const int _idPassthru = 10;
        /// <summary>
        /// ID 11 pairs with _gRio ("One Touch Telemetry").
        /// </summary>
        private const int _idRio = 11;
        /// <summary>
        /// ID 15 appears here before 12, 13 and 14 are declared. The numeric order and the
        /// declaration order differ from this point on.
        /// </summary>
        private const int _idForms = 15;
        /// <summary>
        /// ID 18 pairs with _gSpriteDataRevert despite the differing identifier wording.
        /// </summary>
        private const int _idSpriteRevert = 18;
        /// <summary>
        /// 19 is the highest group ID declared. A new group ID added above it would extend the
        /// range; reusing 7 would fill the gap.
        /// </summary>
        private const int _idPolygons = 19;
        /// <summary>
        /// This starts the run of 12, 13 and 14, which share the _idCas prefix. Of that run, only
        /// the addressing and RF IDs have a name string in the group name list above.
        /// </summary>
        private const int _idCasState = 12;
        /// <summary>
        /// ID 13 pairs with _gCasAddress ("Addressing").
        /// </summary>
        private const int _idCasAddress = 13;
        /// <summary>
        /// ID 14 pairs with _gCasRf ("RF").
        /// </summary>
        private const int _idCasRf = 14;
        /// <summary>
        /// ID 16 pairs with _gNodeService.
        /// </summary>
        private const int _idNodeService = 16;
        /// <summary>
        /// ID 17 pairs with _gReaders and closes the list. Every value from 1 to 19 except 7 has
        /// now been declared once.
        /// </summary>
        private const int _idReaders = 17;

        // Common Parameters

        private const string _pConfigurationVersion = "Configuration Version||";

        /// <summary>
        /// This is a four-field descriptor: prefix|name|unit|help. Split on '|', this string gives
        /// "", "Bundle Max Size", "location reports" and the help sentence. An empty first field
        /// means no prefix letters, and the unit may be a free phrase instead of a measurement.
        /// </summary>
        private const string _pBundleMaxSize = "|Bundle Max Size|location reports|The maximum number of location reports that can be sent in one transmission. If the number of location reports on the “bundle queue” reaches the maximum, a transmission will be sent.";
        /// <summary>
        /// The help text uses typographic quotes around "bundle queue", as does _pBundleMaxSize.
        /// These are non-ASCII characters and must survive any encoding the strings pass through.
        /// The unit field is "seconds".
        /// </summary>
        private const string _pBundleTimer = "|Bundle Timer|seconds|The maximum time a location report must wait in the “bundle queue”. If a location report has been waiting on the “bundle queue” for this length of time, then a transmission will be sent.";
        /// <summary>
        /// The prefix is "r". Its help text is identical, character for character, to
        /// _pQuotaTimeInterval's. Editing one leaves the two differing unless both are changed
        /// together.
        /// </summary>
        private const string _pQuotaMaxTransmissions = "r|Max Transmissions|transmissions|To ensure that an individual radio does not overload a channel with unsolicited messages, the number of transmissions attempted by the Sprite can be throttled. The Sprite will only attempt a maximum number of transmissions (Max Transmissions) over a certain period of time (Quota Time Interval).";
        /// <summary>
        /// This shares its help text with _pQuotaMaxTransmissions; only the name and unit fields
        /// ("seconds" against "transmissions") set the two apart.
        /// </summary>
        private const string _pQuotaTimeInterval = "r|Quota Time Interval|seconds|To ensure that an individual radio does not overload a channel with unsolicited messages, the number of transmissions attempted by the Sprite can be throttled. The Sprite will only attempt a maximum number of transmissions (Max Transmissions) over a certain period of time (Quota Time Interval).";
        /// <summary>
        /// The display name "Suspend Time" also appears in _pPttSuspendTime and _pRssiSuspendTime.
        /// The name field alone does not identify which parameter a string belongs to.
        /// </summary>
        private const string _pQuotaSuspendTime = "r|Suspend Time|seconds|The Sprite must wait this amount of time between sending unsolicited messages.";
        /// <summary>
        /// The help text names 4069 as the required port for peer-to-peer passthru. That value
        /// exists only as text; nothing in this class checks it.
        /// </summary>
        private const string _pBasePort = "|Base UDP Port||Data messages are sent to this UDP port (when not operating in Connect Plus mode). A host application must be listening to this port in order to receive the messages. If using peer-to-peer passthru, then this value must be 4069.";

        /// <summary>
        /// The help text is an intro sentence followed by three "Label: text" option lines, all
        /// joined with "\r\n". Splitting it on "\r\n" gives four lines, with "Radio", "PC" and
        /// "Group Call" as the option labels.
        /// </summary>
        private const string _pBaseAddress_MOTO = "|Base Radio ID||Data messages are sent to the Mototrbo radio at this address (when not operating in Connect Plus mode). This includes Location Reports, Form Reports and passthru messages. The 'PC'  call type should always be used. The only exception is that peer-to-peer passthru should use 'Group Call' call type.\r\nRadio: messages will be sent to a port on the radio \r\nPC: messages will be sent to the PC attached to the radio (default)\r\nGroup Call: messages will be sent to all radios in the talk group";
        /// <summary>
        /// In this _TAIT variant, the unit field holds an address format name rather than a
        /// measurement. The third field is not always a unit of measure.
        /// </summary>
        private const string _pBaseAddress_TAIT = "|Base Radio Address|MPT1327 Address|Location Reports are sent to the Tait radio at this address. This should be in the format of an MPT1327 address.";
        /// <summary>
        /// This _NX variant leaves the unit field empty. Its help text adds two "\r\n"-separated
        /// option lines, "Individual" and "Group", after the intro sentence.
        /// </summary>
        private const string _pBaseAddress_NX = "|Base Radio Address||Location Reports are sent to the Nexedge radio at this address.\r\nIndividual: Messages are sent to an individual radio. The base radio's radio ID must match the address number.\r\nGroup: Messages are sent to a call group. The base radio must be a member of the call group. This mode has the added benefit that the base radio will not ack every message it receives - which improves the data efficiency.";
        /// <summary>
        /// The display name "Base Radio ID" is the same as in _pBaseAddress_MOTO. Both also list
        /// the same three option labels, although the wording marks "PC" as recommended here rather
        /// than default.
        /// </summary>
        private const string _pCpBaseAddresses = "|Base Radio ID||Location Reports are sent to a randomly selected Base Radio ID from this list. Unused Base Radio IDs should be set to 0.\r\nRadio: messages will be sent to a port on the radio\r\nPC: messages will be sent to the PC attached to the radio (recommended)\r\nGroup Call: messages will be sent to all radios in the talk group";
        /// <summary>
        /// A single sentence of help with an empty unit field. Split on '|', it still gives four
        /// elements, because String.Split keeps empty entries by default.
        /// </summary>
        private const string _pXrtAddress = "|XRT Radio ID||The Radio ID of the XRT 9000 Gateway. When the radio is operating in Connect Plus mode, data messages are sent to this address.";
        /// <summary>
        /// The help text requires the address type "PC", the same label used in the option lists of
        /// _pBaseAddress_MOTO and _pCpBaseAddresses.
        /// </summary>
        private const string _pBaseAddress_NODE = "|Control Station Radio ID||The radio ID of the control stations used by the Node Service. Must be set to \"PC\".";
        /// <summary>
        /// The help text states a default of 4010. As with the 4069 in _pBasePort, it is
        /// descriptive text only.
        /// </summary>
        private const string _pBasePort_NODE = "|Node Service Port||The UDP used by the Node Service. Default: 4010.";

        /// <summary>
        /// There are four "\r\n"-separated option lines: Simplex, Data Revert (Voice), Data Revert
        /// (GPS) and Capacity Plus. _pRioFlags' help text refers to the "Data Revert (Voice)"
        /// wording, so renaming that option here leaves it stale.
        /// </summary>
        private const string _pMhRadioControlMode = "|Radio Control Mode||Simplex: The Sprite will send Location Reports on the channel the radio is currently on.\r\nData Revert (Voice): The Sprite will switch to a data channel to send Location Reports. The data channel that is selected is based on the voice channel the radio is currently on.\r\nData Revert (GPS): The Sprite will switch to a data channel to send Location Reports. The data channel that is selected is based on the proximity of the data channel.\r\nCapacity Plus: The Sprite will send Location Reports to a base radios set up on a capacity plus system.";
        /// <summary>
        /// This alternative to _pMhRadioControlMode has three option lines: Disabled in place of
        /// Simplex, and no Capacity Plus. The two Data Revert lines are nearly the same as there
        /// but not identical.
        /// </summary>
        private const string _pMhRadioControlMode2 = "|Sprite Data Revert Mode||Disabled: The Sprite will not attempt to switch channels when sending data. The radio itself may switch channels depending on the configuration of the radio. It is recommended to leave this feature Disabled unless absolutely necessary.\r\nData Revert (Voice): The Sprite will switch to a data channel to send Location Reports. The data channel that is selected is based on the voice channel the radio is currently on.\r\nData Revert (GPS): The Sprite will switch to a data channel to send Location Reports. The data channel that is selected is based on the proximity of the data channel repeater.";
        /// <summary>
        /// The help text sets 0 for both zone and channel as the "unused" marker. _pDataChannel_OLD
        /// has the same prefix and name "Data" but no help text.
        /// </summary>
        private const string _pDataChannel = "r|Data||In all Data Revert modes, if this data channel is selected, then Sprite messages are sent on this zone/channel. If not used, the channel and zone should both be set to 0.";
        /// <summary>
        /// This pairs with _pDataChannel. It also uses 0/0 as the "unused" marker, and
        /// _pVoiceChannel_OLD has the same name with empty help.
        /// </summary>
        private const string _pVoiceChannel = "r|Voice||In Data Revert (Voice) mode, if the radio is on this zone/channel, then Sprite messages will be sent on the corresponding data zone/channel. If not used, the channel and zone should both be set to 0.";
        /// <summary>
        /// This shares its help text with _pMHChznLon. A latitude and longitude of 0/0 is described
        /// as "not used", so a repeater exactly at that point could not be expressed as used.
        /// </summary>
        private const string _pMHChznLat = "r|Repeater Latitude||In Data Revert (GPS) mode, the Sprite messages will be sent on the data zone/channel that is closest to the corresponding repeater latitude/longitude. If not used, the latitude and longitude should both be set to 0.";
        /// <summary>
        /// The longitude half of the repeater position pair. Its help text matches _pMHChznLat word
        /// for word.
        /// </summary>
        private const string _pMHChznLon = "r|Repeater Longitude||In Data Revert (GPS) mode, the Sprite messages will be sent on the data zone/channel that is closest to the corresponding repeater latitude/longitude. If not used, the latitude and longitude should both be set to 0.";
        /// <summary>
        /// There are three "\r\n"-separated option lines. The third recommends keeping the
        /// emergency exception enabled.
        /// </summary>
        private const string _pRevertFlags = "|Sprite Data Revert Options||Use Data Revert for responses: If enabled, the Sprite will send all responses on a data revert channel (e.g. when the Sprite responds to a GPS request from the server).\r\nUse Data Revert for Form Reports: If enabled, the Sprite will send Form Reports on a data revert channel.\r\nDont use Data Revert during emergencies: If enabled, the Sprite will not switch channels when the radio is in emergency. It is recommended to leave this enabled.";

        /// <summary>
        /// With empty unit and help, a split on '|' gives "r", "Disable Channel Switching", "" and
        /// "". The trailing empty fields still count, because String.Split keeps empty entries
        /// unless told to remove them.
        /// </summary>
        private const string _pMHRadioControlDisabled = "r|Disable Channel Switching||";
        /// <summary>
        /// This _forRio variant gives the same kind of setting a different display name, "Channel
        /// Changing", with two option lines instead of none.
        /// </summary>
        private const string _pMHRadioControlDisabled_forRio = "r|Channel Changing||Allow Channel Changing: The Sprite is given permission to change channels.\r\nNo Channel Changing: The Sprite is not given permission to change channels.";
        /// <summary>
        /// No prefix, empty unit and empty help. The name "Data Radio ID" differs from the
        /// constant's wording, so search by the constant.
        /// </summary>
        private const string _pDataIpAddress_MOTO = "|Data Radio ID||";
        /// <summary>
        /// This pairs with _pDataIpAddress_MOTO, and the two share the empty prefix, unit and help.
        /// </summary>
        private const string _pDataPort = "|Data UDP Port||";
        /// <summary>
        /// This is the voice counterpart of _pDataIpAddress_MOTO, with the same empty unit and
        /// help.
        /// </summary>
        private const string _pVoiceIpAddress = "|Voice Radio ID||";
        /// <summary>
        /// This is the voice counterpart of _pDataPort.
        /// </summary>
        private const string _pVoicePort = "|Voice UDP Port||";

        // Technical Parameters

        private const string _pDataChannel_OLD = "r|Data||";
        /// <summary>
        /// This has the same prefix and display name as _pVoiceChannel but no help text. Both
        /// strings produce an identical name field when split.
        /// </summary>
        private const string _pVoiceChannel_OLD = "r|Voice||";

        /// <summary>
        /// The prefix "t" alone, with empty unit and help.
        /// </summary>
        private const string _pTechStopTimeRequired = "t|Technical Stop Time Required||";
        /// <summary>
        /// The unit is "seconds"; the help text ties the interval to the averaged speed that
        /// reports can include.
        /// </summary>
        private const string _pAverageSpeedInterval = "r|Average Speed Interval|seconds|An average speed is calculated which can be included in Location Reports. This parameter defines the interval of time over which the speed is averaged.";
        /// <summary>
        /// The prefix is "t" with empty unit and help. The display name "Confidence Level" also
        /// appears, as an option label, in _pEventReportForm's help text.
        /// </summary>
        private const string _pConfidenceLevel = "t|Confidence Level||";

        // Waypoints
        private const string _pWaypointCircle = "|Waypoint||Latitude: The latitude of the center of the waypoint (-90 to 90 degrees).\nLongitude: The longitude of the center of the waypoint (-180 to 180 degreees).\nRadius: The radius from the center of the waypoint.";
        /// <summary>
        /// There are five "\r\n"-separated option lines, and the fourth only matters when the third
        /// is set. The line breaks here are "\r\n", while _pWaypointCircle above uses "\n" alone.
        /// </summary>
        private const string _pWaypointFlags = "|Waypoint Options||Report on enter: If set, the waypoint will be reported on entering the waypoint.\r\nReport on exit: If set, the waypoint will be reported on exiting the waypoint.\r\nOne time fire: If set, the waypoint will only be reported once.\r\nOne time pending: This parameter is only relevant if \"One time fire\" is set. It indicates if the waypoint has yet to be fired. Setting this parameter will \"re-arm\" the waypoint for the one time firing.\r\nSaefe area: The user is considered to be in the safe area if they are inside at least one waypoint with the safe area option selected.";
        /// <summary>
        /// This string is identical to _pPolyHysteresis, with the same prefix, name, unit and empty
        /// help. The two can only be told apart by which constant is used.
        /// </summary>
        private const string _pWaypointHysteresis = "t|Hysteresis|meters|";
        /// <summary>
        /// The help text states that a polygon is active only when it is both enabled and imported.
        /// </summary>
        private const string _pPolyEnables = "|Polygons Enabled||Allows specific polygons to be enabled or disabled. For a polygon to be active, it must be enabled and have been imported.";
        /// <summary>
        /// This duplicates _pWaypointHysteresis exactly.
        /// </summary>
        private const string _pPolyHysteresis = "t|Hysteresis|meters|";
        /// <summary>
        /// The help text makes 0 a special value: a signature of 0 accepts every polygon, and any
        /// other value must match the polygon's own signature.
        /// </summary>
        private const string _pPolySignature = "t|Polygon Signature||If the Polygon Signature is 0, then all polygons are accepted. Otherwise, the signature of an individual polygon must match this number.";

        // Misc Parameters

        private const string _pOptionFlags = "r|Option Flags||";
        /// <summary>
        /// This extends the empty-help _pOptionFlags with three "\r\n"-separated option lines.
        /// _pOptionFlags_2 repeats these three and adds a fourth.
        /// </summary>
        private const string _pOptionFlags_1 = "r|Option Flags||Enable debug tones: (TW251 only) Tones are enabled during mandown operation that can be for testing tilt and double tap functions.\r\nDuring emergency use selected channel: (TW200, TW250 only) If enabled, when the radio is in emergency mode, the Sprite will not attempt to send messages on a data channel; instead, the messages are sent on the current channel. Some radio models do not allow the channel to be changed while in emergency. This is only relevant if a Data Revert mode is used.\r\nRespond on data channel: (TW200, TW250 only) If enabled, then the Sprite will respond to messages (e.g. GPS requests) on the data channel rather than the currently selected channel. This is only relevant if a Data Revert mode is used.";
        /// <summary>
        /// The first three option lines equal _pOptionFlags_1's; the fourth, "Use radio VIO", is
        /// added. Edits to the shared lines must be copied across to keep them aligned.
        /// </summary>
        private const string _pOptionFlags_2 = "r|Option Flags||Enable debug tones: (TW251 only) Tones are enabled during mandown operation that can be for testing tilt and double tap functions.\r\nDuring emergency use selected channel: (TW200, TW250 only) If enabled, when the radio is in emergency mode, the Sprite will not attempt to send messages on a data channel; instead, the messages are sent on the current channel. Some radio models do not allow the channel to be changed while in emergency. This is only relevant if a Data Revert mode is used.\r\nRespond on data channel: (TW200, TW250 only) If enabled, then the Sprite will respond to messages (e.g. GPS requests) on the data channel rather than the currently selected channel. This is only relevant if a Data Revert mode is used.\r\nUse radio VIO: (TW200 only) If enabled, then the higher order byte of the 2 VIO bytes generated by the Sprite is VIO that is read from the radio. Otherwise, the higher order byte is additional VIO from the Sprite.";
        /// <summary>
        /// A different set of five options. It keeps "Enable debug tones" and "Use radio VIO",
        /// drops both data-channel lines, and adds GPS revert and two event feedback options.
        /// </summary>
        private const string _pOptionFlags_3 = "r|Option Flags||Enable debug tones: (TW251 only) Tones are enabled during mandown operation that can be for testing tilt and double tap functions.\r\nUse radio VIO: (TW200 only) If enabled, then the higher order byte of the 2 VIO bytes generated by the Sprite is VIO that is read from the radio. Otherwise, the higher order byte is additional VIO from the Sprite.\r\nUse GPS revert (conventional): Sprite data will be sent on the GPS revert channel if one is configured in the radio. This is only for conventional and IP site connect radio systems.\r\nDisplay message on event: When an event is triggered, a message will be put on the radio display indicating the event that was triggered (recommended for testing/troubleshooting).\r\nGenerate tone on event: When an event is triggered, the radio will generate a tone (recommended for testing/troubleshooting).";

        /// <summary>
        /// This starts a run of "tr"-prefixed parameters with empty help, through
        /// _pMhDataReqFunction except _pLFUnAckCountWindow. Their unit field is milliseconds,
        /// seconds or empty.
        /// </summary>
        private const string _pEventLoopInterval = "tr|Event Loop Interval|milliseconds|";
        /// <summary>
        /// The unit is "seconds", unlike the millisecond units around it, so values here are on a
        /// different scale from the loop intervals.
        /// </summary>
        private const string _pRssiValidTime = "tr|RSSI Valid Time|seconds|";
        /// <summary>
        /// The unit is "milliseconds", as for _pEventLoopInterval.
        /// </summary>
        private const string _pTmpLoopInterval = "tr|TMP Loop Interval|milliseconds|";
        /// <summary>
        /// The unit is "milliseconds", like the other loop intervals in this run.
        /// </summary>
        private const string _pLmpLoopInterval = "tr|LMP Loop Interval|milliseconds|";
        /// <summary>
        /// Also in milliseconds; a minimum interval rather than a loop period.
        /// </summary>
        private const string _pLmpMinRequestInterval = "tr|LMP Min Request Interval|milliseconds|";
        /// <summary>
        /// The unit field is empty, as it is for the other flag-like and count-like parameters in
        /// this run.
        /// </summary>
        private const string _pLmpPeriodicenabled = "tr|LMP Periodic Enabled||";
        /// <summary>
        /// This begins a set of _pMH timing parameters, all "tr" with millisecond units and empty
        /// help.
        /// </summary>
        private const string _pMHNotBusyInterval = "tr|Not Busy Interval|milliseconds|";
        /// <summary>
        /// A millisecond timeout with empty help.
        /// </summary>
        private const string _pMHMinStateTimeout = "tr|Min State Timeout|milliseconds|";
        /// <summary>
        /// A millisecond timeout with empty help.
        /// </summary>
        private const string _pMHMinSendMsgTimeout = "tr|Min Send Message Timeout|milliseconds|";
        /// <summary>
        /// A millisecond delay with empty help.
        /// </summary>
        private const string _pMHInterMsgDelay = "tr|Inter Message Delay|milliseconds|";
        /// <summary>
        /// A millisecond delay with empty help.
        /// </summary>
        private const string _pMHMsgAbortedDelay = "tr|Message Aborted Delay|milliseconds|";
        /// <summary>
        /// A millisecond delay with empty help.
        /// </summary>
        private const string _pMHRadioBusyDelay = "tr|Radio Busy Delay|milliseconds|";
        /// <summary>
        /// The unit field is empty; the name describes a tone rather than a time.
        /// </summary>
        private const string _pMHPttDisabledTone = "tr|PTT Disabled Tone||";
        /// <summary>
        /// A count with no unit.
        /// </summary>
        private const string _pMHSendRetryLimit = "tr|Send Retry Limit||";
        /// <summary>
        /// A count with no unit.
        /// </summary>
        private const string _pTmpEmgCheckCnt = "tr|Emergency Check Count||";
        /// <summary>
        /// The unit is "milliseconds".
        /// </summary>
        private const string _pSpriteMaxAge = "tr|Sprite Max Age|milliseconds|";
        /// <summary>
        /// The prefix is "r", not "tr", and it carries help text, unlike its neighbours. The unit
        /// is "seconds". The help text says "interval" twice in a row.
        /// </summary>
        private const string _pLFUnAckCountWindow = "r|Unacked Count Window|seconds|The Unacked Count that is included in Autonomous Reports is the count of all Location Reports within this interval interval that still require an acknowledgement. The purpose of the Unacked Count is to aid a host application in retrieving recent unacked Location Reports.";
        /// <summary>
        /// This ends the "tr" run with an empty unit and help.
        /// </summary>
        private const string _pMhDataReqFunction = "tr|Datareq Function||";

        // Event Parameters

        private const string _pEventReportForm = "|Report Form||When an event is triggered, the fields selected in the Report Form will be sent included in the report.\r\nLatitude and Longitude: The GPS position information.\r\nGPS fix time: The time of the last valid GPS fix.\r\nSpeed (horizontal): The horizontal speed at the time of report.\r\nBearing: The direction at the time of report.\r\nAltitude: The altitude at the time of report.\r\nConfidence level: The confidence level of the GPS fix.\r\nAccuracy (horizontal): The horizontal accuracy of the GPS position in meters.\r\nAccuracy (vertical): The vertical accuracy of the GPS position in meters.\r\nSpeed (vertical): The vertical speed at the time of report.\r\nOdometer (full): The Odometer value, this is based on distance calculated from GPS. The Odometer does not wrap. \r\nOdometer (wrapping): The Odometer value, this is based on distance calculated from GPS. The Odometer counter wraps at 6553.6 km. \r\nRun time and idle time: The vehicle Run time (total time the ignition is on and the vehicle is moving) and Idle times (total time the ignition is on and vehicle is stopped) are reported.\r\nVIO status and VIO changed: Reports the current status of all VIO lines and also indicates which VIO line(s) triggered the report. \r\nEvent Time: The time the event was triggered. The GPS fix time must also be selected if the Event Time is selected.\r\nAverage speed: A horizontal speed that is averaged over a time interval.\r\nWaypoint ID: The ID of the waypoint that triggered the event. This field only has relevance on Waypoint Events.\r\nFirmware version, cfg version and cfg update count: The firmware version of the device, the version of the configuration in the Sprite and the number of times the configuration has been updated since the configuration version was set. \r\nRSSI: The signal strength of incoming calls. An RSSI value is only valid for a specific time interval after it has been captured; afterwards it will have a value of 0.";
        /// <summary>
        /// The help text marks this as the on/off switch for an event; unchecked means the event
        /// never triggers.
        /// </summary>
        private const string _pEventEnabled = "|Event Enabled||If checked, the event will be enabled; otherwise the event will never be triggered.";
        /// <summary>
        /// There are eight "\r\n"-separated option lines, including "Send on selected channel" and
        /// "Send on voice channel". _pEventFlags2 drops those two and adds "Send on current
        /// channel" at the end.
        /// </summary>
        private const string _pEventFlags = "|Event Options||ACK required: If checked, then Location Reports generated by the event are flagged as requiring an acknowledgement from the host application.\r\nLog only: If checked, then Location Reports generated by the event are logged to the device, but not transmitted autonomously.\r\nSend on selected channel: If checked, then Location Reports generated by the event are sent on the current channel instead of the data channel. This is only used if the Sprite is in Data Revert mode.\r\nSend on voice channel: If checked, then Location Reports generated by the event are sent on a configured voice channel instead of the data channel. This is only used if the Sprite is in Data Revert mode.\r\nBundle report: If checked, then Location Reports generated by the event are bundled and sent with other bundled Location Reports, rather than sent immediately. \r\nReset group: If selected, the event is put in the “reset group”. When an event in the “reset group” is triggered, all other event timers our counters in the group are reset. Only the following event types are supported: Periodic, Distance.\r\nDisable while tracking: The event is disabled when the device is in track mode and will not trigger.\r\nStart tracking when triggered: When the event triggers, the device to go start track mode.";
        /// <summary>
        /// Six option lines are shared with _pEventFlags in the same order. The final line, "Send
        /// on current channel", appears only here, so edits to the shared lines must be made in
        /// both strings.
        /// </summary>
        private const string _pEventFlags2 = "|Event Options||ACK required: If checked, then Location Reports generated by the event are flagged as requiring an acknowledgement from the host application.\r\nLog only: If checked, then Location Reports generated by the event are logged to the device, but not transmitted autonomously.\r\nBundle report: If checked, then Location Reports generated by the event are bundled and sent with other bundled Location Reports, rather than sent immediately. \r\nReset group: If selected, the event is put in the “reset group”. When an event in the “reset group” is triggered, all other event timers our counters in the group are reset. Only the following event types are supported: Periodic, Distance.\r\nDisable while tracking: The event is disabled when the device is in track mode and will not trigger.\r\nStart tracking when triggered: When the event triggers, the device to go start track mode.\r\nSend on current channel: If Sprite Data Revert is enabled and this is checked, then the Sprite will send the report over the current channel rather than use Data Revert.";
        /// <summary>
        /// The unit is "km", while the distance parameters in the man-down block use "meters".
        /// Values are on different scales depending on the descriptor.
        /// </summary>
        private const string _pRequiredDistance = "|Required Distance|km|The vehicle must travel this distance in order to trigger the event.";

        /// <summary>
        /// This shares its help text exactly with _pVioWatchBitmask.
        /// </summary>
        private const string _pVioConditions = "|VIO Trigger Conditions||The VIO Event will trigger if one of the selected Lines to Watch meet the VIO Trigger Conditions.";
        /// <summary>
        /// _pVioWatchBitmask_NONIP repeats this help text and appends one more "\r\n" line.
        /// </summary>
        private const string _pVioWatchBitmask = "|Lines to Watch||The VIO Event will trigger if one of the selected Lines to Watch meet the VIO Trigger Conditions.";
        /// <summary>
        /// The extra line refers to "Use radio VIO" in "the Miscellaneous tab", which is the option
        /// label found in _pOptionFlags_2 and _pOptionFlags_3.
        /// </summary>
        private const string _pVioWatchBitmask_NONIP = "|Lines to Watch||The VIO Event will trigger if one of the selected Lines to Watch meet the VIO Trigger Conditions.\r\nThe Telemetry VIO X is used if \"Use radio VIO\" is selected in the Miscellaneous tab. If not, the other VIO bits are used.";

        /// <summary>
        /// The unit is "meters/second", compared against an averaged speed per the help text.
        /// </summary>
        private const string _pSpeedingMinSpeed = "|Minimum Speed|meters/second|The event is triggered when the averaged speed exceeds this value.";
        /// <summary>
        /// This has the same name and unit as _pIgnitionOffReportDelay and _pRadioOnReportDelay;
        /// only the help text differs.
        /// </summary>
        private const string _pIgnitionOnReportDelay = "|Report Delay|seconds|The event will be triggered this many seconds after ignition on is detected.";
        /// <summary>
        /// This mirrors _pIgnitionOnReportDelay, with "off" in place of "on".
        /// </summary>
        private const string _pIgnitionOffReportDelay = "|Report Delay|seconds|The event will be triggered this many seconds after ignition off is detected.";
        /// <summary>
        /// The third "Report Delay" descriptor, all in seconds.
        /// </summary>
        private const string _pRadioOnReportDelay = "|Report Delay|seconds|The event will be triggered this many seconds after the radio has been turned on.";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pStoppedRequiredTime = "|Time Interval|seconds|The vehicle must be stopped for this length of time in order for the event to trigger.";
        /// <summary>
        /// The prefix is "t". It has the same name and unit as _pGpsNoFixTimeRequired; only the
        /// help text tells them apart.
        /// </summary>
        private const string _pGpsFixTimeRequired = "t|Time Required|seconds|A GPS fix must be obtained for this length of time in order for the event to trigger.";
        /// <summary>
        /// This mirrors _pGpsFixTimeRequired, with the opposite fix condition.
        /// </summary>
        private const string _pGpsNoFixTimeRequired = "t|Time Required|seconds|A GPS fix must not be available for this length of time in order for the event to trigger.";

        /// <summary>
        /// The unit is "seconds" and the help text gives it as the trigger frequency.
        /// </summary>
        private const string _pPeriodicTimeInterval = "|Time Interval|seconds|The event is triggered at this frequency.";
        /// <summary>
        /// There are three "\r\n"-separated option lines. The third adds a GPS fix requirement on
        /// top of the moving and stopped choices.
        /// </summary>
        private const string _pPeriodicConditions = "|Periodic Options||Report while moving: The event will trigger while the vehicle is moving.\r\nReport while stopped: The event will trigger while the vehicle is stopped.\r\nReport only with GPS fix: The event will trigger only when a valid GPS fix is available.";

        /// <summary>
        /// This matches _pRssiSuspendTime in name, unit and help text. Only the "t" prefix differs:
        /// "t|…" here against "|…" there.
        /// </summary>
        private const string _pPttSuspendTime = "t|Suspend Time|seconds|When this event is triggered, it may not be triggered again until this amount of time has passed.";
        /// <summary>
        /// The unit is "seconds". It applies while track mode lasts, which _pTrackingLength sets.
        /// </summary>
        private const string _pTrackingTimeInterval = "|Time Interval|seconds|While in track mode, Tracking Events will trigger at this frequency.";

        /// <summary>
        /// The unit is "seconds". It sets how long track mode lasts, while _pTrackingTimeInterval
        /// sets the trigger spacing inside it.
        /// </summary>
        private const string _pTrackingLength = "|Tracking Length|seconds|The device will stay in track mode for this length of time.";

        /// <summary>
        /// The unit is "milliseconds", unlike the other event delays here, which are in seconds.
        /// </summary>
        private const string _pChannelChangeDelay = "|Channel Change Delay|milliseconds|A voice channel must be landed on for this length of time in order to trigger the event.";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pEmerReportDelay = "|Emergency Report Delay|seconds|The event will be triggered this length of time after emergency is detected in the radio.";
        /// <summary>
        /// This duplicates _pPttSuspendTime apart from the empty prefix.
        /// </summary>
        private const string _pRssiSuspendTime = "|Suspend Time|seconds|When this event is triggered, it may not be triggered again until this amount of time has passed.";
        /// <summary>
        /// There is a single option line in "Label: text" form, with no "\r\n".
        /// </summary>
        private const string _pRssiEventFlags = "|RSSI Options||Report only with GPS Fix: The event will trigger only when a valid GPS fix is available.";
        /// <summary>
        /// The unit field is empty even though the name says "Degrees".
        /// </summary>
        private const string _pTurnMinBearing = "|Turn Degrees||The vehicle must have turned by this amount to register the Turn event.";
        /// <summary>
        /// The prefix is "t", with help and an empty unit.
        /// </summary>
        private const string _pUserInputStatus = "t|Status Code||The radio status code that has been programmed to trigger the User Input event.";
        /// <summary>
        /// The help text states that bundling is disabled in compressed mode. That is descriptive;
        /// it does not change _pBundleMaxSize or _pBundleTimer here.
        /// </summary>
        private const string _pByte22Flags = "|Enable Compressed Sprite||If enabled, the reports generated by the Sprite are compressed into 22 bytes. Bundling of reports is disabled when this mode is active.";
        /// <summary>
        /// The unit is "seconds", and it gives the limit after which a compressed report is
        /// dropped.
        /// </summary>
        private const string _pByte22Timeout = "t|Compressed Sprite Timeout|seconds|If the Sprite is unable to send a compressed Sprite report for this length of time, it will be thrown out.";
        /// <summary>
        /// The first of the _Tait option descriptors; a single help sentence with no option lines.
        /// </summary>
        private const string _pOptionFlags_Tait = "|NMEA Messages||If NMEA messages are enabled, they will be output at one second intervals mixed with MAP27 messages.";
        /// <summary>
        /// A second _Tait variant, with different name and help text from _pOptionFlags_Tait.
        /// </summary>
        private const string _pOptionFlags_Tait_2 = "|NMEA Options||RMC, GGA, GSA and GSV NMEA messages can be output to the radio. If NMEA Only Mode is enabled, then the MAP27 interface and event reporting are disabled.";
        /// <summary>
        /// The unit field is empty, although the value is a baud rate. Compare _pUart0Baudrate,
        /// whose unit reads "bits/second".
        /// </summary>
        private const string _pUart0Baudrate_nmeaonly = "|NMEA Only Mode Baudrate||The baudrate used when NMEA Only Mode is enabled";

        // Man-Down Parameters
        private const string _pMovingMinSpeed = "t|Minimum Speed|meters/second|The event will trigger if this speed is exceeded since it has been stopped. (1 meter per second = 2.24 miles per hour)";
        /// <summary>
        /// The unit is "meters". This pairs with _pMovingMinSpeed, which states its conversion: 1
        /// m/s is 2.24 mph, so a setting of 5 reads as about 11.2 mph.
        /// </summary>
        private const string _pMovingMinDistance = "t|Minumum Distance|meters|The event will trigger if the vehicle has moved by this distance since it has been stopped.";
        /// <summary>
        /// The unit is "meters/second". It holds a maximum, where _pMovingMinSpeed holds a minimum.
        /// </summary>
        private const string _pStoppedMaxSpeed = "t|Maximum Speed|meters/second|The vehicle’s speed must be below this threshold in order to be considered stopped.";
        /// <summary>
        /// The unit is "meters". It pairs with _pStoppedMaxSpeed as the distance half of the
        /// stopped test.
        /// </summary>
        private const string _pStoppedMaxDistance = "t|Maximum Distance|meters|The vehicle is no longer considered stopped if it has moved by this distance.";
        /// <summary>
        /// The prefix is "t". It has a speed unit and empty help.
        /// </summary>
        private const string _pTurnMinSpeed = "t|Minimum Speed|meters/second|";
        /// <summary>
        /// The prefix is "t", the unit seconds, and the help is empty.
        /// </summary>
        private const string _pTurnTimeInterval = "t|Time Interval|seconds|";
        /// <summary>
        /// The prefix is "r". The help text makes this the master switch for the man-down group.
        /// </summary>
        private const string _pMDEnabled = "r|Man Down Enabled||This parameter must be checked to enable the Man-Down functionality.";
        /// <summary>
        /// The help text contains a trademark sign, another non-ASCII character that must survive
        /// encoding. The unit is "seconds".
        /// </summary>
        private const string _pMDLwt = "|Local Reminder Timeout|seconds|The Local Reminder will sound for this length of time before triggering the MOTOTRBO™ emergency, unless it is reset beforehand.";
        /// <summary>
        /// The two option lines are separated by "\n" alone, not "\r\n". A split on "\r\n" would
        /// leave this help as one line.
        /// </summary>
        private const string _pMDFlags = "|Man Down Options||Allow user to enable or disable Man Down: If this parameter is checked, the user can enable Man-Down function with a short press of the P2 key and disable Man-Down function with a long press of the P2 key.\nAllow user to request enable or disable Man Down: If this parameter is checked, a short press of the P2 key will send a message to a host application to request enabling of the Man-Down function.  A long press of the P2 key will send a message to a host application to request disabling of the Man-Down function.  A host application capable of responding to enable and disable requests is required.";
        /// <summary>
        /// This is identical to _pMDWD2Timeout except for the watchdog number.
        /// </summary>
        private const string _pMDWD1Timeout = "|Watchdog 1 Timeout|seconds|If this Watchdog timer reaches this period of time, then the Watchdog will initiate the Local Reminder.";
        /// <summary>
        /// This mirrors _pMDWD1Timeout for the second watchdog.
        /// </summary>
        private const string _pMDWD2Timeout = "|Watchdog 2 Timeout|seconds|If this Watchdog timer reaches this period of time, then the Watchdog will initiate the Local Reminder.";
        /// <summary>
        /// There are four option lines separated by "\n" only, matching _pMDWD2Flags except for the
        /// number in the name.
        /// </summary>
        private const string _pMDWD1Flags = "|Watchdog 1 Options||Enable: If this parameter is checked, the Watchdog is enabled and will trigger the Local Reminder if the activity actions (combination of button push, movement, double tap) are not detected.\nReset timer on button push: If a button push is detected, the Watchdog timer is reset.\nReset timer on movement: If movement is detected, the Watchdog timer is reset.\nReset timer on double tap: If a double tap is detected, the Watchdog timer is reset.";
        /// <summary>
        /// This mirrors _pMDWD1Flags, with the same "\n" separators.
        /// </summary>
        private const string _pMDWD2Flags = "|Watchdog 2 Options||Enable: If this parameter is checked, the Watchdog is enabled and will trigger the Local Reminder if the activity actions (combination of button push, movement, double tap) are not detected.\nReset timer on button push: If a button push is detected, the Watchdog timer is reset.\nReset timer on movement: If movement is detected, the Watchdog timer is reset.\nReset timer on double tap: If a double tap is detected, the Watchdog timer is reset.";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pMDTiltTimeout = "|Tilt Alarm Timeout|seconds|If excess tilt is detected for this period of time, then the Local Reminder will be initiated.";
        /// <summary>
        /// The prefix is "r". The help text refers to toolbar buttons by their labels,
        /// "Orientation" and "Start".
        /// </summary>
        private const string _pMDTiltRef = "r|Tilt Reference Orientation||The radio tilt detection is based on a reference orientation of the radio. The Sprite Configurator can read the current orientation of the radio so it may be used as the reference orientation. Ensure the radio is positioned vertically and select the “Orientation” button the toolbar and then click the “Start” button.";
        /// <summary>
        /// The prefix is "r", with a single "Enable" option line.
        /// </summary>
        private const string _pMDTiltFlags = "r|Tilt Alarm Options||Enable: If checked, tilt detection is enabled and will trigger the Local Reminder if excess tilt is detected.";
        /// <summary>
        /// There are four option lines separated by "\n" only. The help text contains the same
        /// trademark sign as _pMDLwt.
        /// </summary>
        private const string _pMDBeaconFlags = "|Beacon Alert Options||Enable: If checked, a beacon alert is sounded after the standard MOTOTRBO™ emergency alarm has stopped.  The beacon alert will continue until it has been reset by one of the conditions.\nExit beacon alert on button push: If a button push is detected, the beacon alert will end.\nExit beacon alert on movement: If movement is detected, the beacon alert will end.\nExit beacon alert on double tap:  If a double tap is detected, the beacon alert will end.";
        /// <summary>
        /// This is the first of four "t" button parameters with empty unit and help.
        /// </summary>
        private const string _pMDEnableButtonId = "t|Enable Button ID||";
        /// <summary>
        /// The state half of the enable button pair.
        /// </summary>
        private const string _pMDEnableButtonState = "t|Enable Button State||";
        /// <summary>
        /// The identifier half of the disable button pair.
        /// </summary>
        private const string _pMDDisableButtonId = "t|Disable Button ID||";
        /// <summary>
        /// The state half of the disable button pair.
        /// </summary>
        private const string _pMDDisableButtonState = "t|Disable Button State||";
        /// <summary>
        /// Both tone parameters carry the same closing advice about double taps.
        /// </summary>
        private const string _pMDLWTone = "t|Local Reminder Tone||The tone that is played during the Local Reminder. The 'Low Frequency' tone can be selected if the default tone is inadvertently causing double taps.";
        /// <summary>
        /// This mirrors _pMDLWTone for the beacon alert.
        /// </summary>
        private const string _pMDBeaconTone = "t|Beacon Alert Tone||The tone that is played during the Beacon Alert. The 'Low Frequency' tone can be selected if the default tone is inadvertently causing double taps.";
        /// <summary>
        /// No prefix, with empty unit and help; this starts three reset-condition descriptors.
        /// </summary>
        private const string _pMDLwResetConditions = "|Reminder Reset Conditions||";
        /// <summary>
        /// The same shape as _pMDLwResetConditions.
        /// </summary>
        private const string _pMDBeaconResetConditions = "|Beacon Alert Reset Conditions||";
        /// <summary>
        /// The same shape as _pMDLwResetConditions.
        /// </summary>
        private const string _pMDMdatResetConditions = "|Inactivity Reset Conditions||";
        /// <summary>
        /// The prefix is "t" and the unit is "seconds".
        /// </summary>
        private const string _pMDTiltIgnoreJerkInterval = "t|Tilted Ignore Jerks|seconds|";
        /// <summary>
        /// This starts three inactivity timers in seconds, all with empty help.
        /// </summary>
        private const string _pMDMdat = "|Inactivity Timer|seconds|";
        /// <summary>
        /// The button-push-only variant; the parenthesised part is inside the name field.
        /// </summary>
        private const string _pMDMdatPuiOnly = "|Inactivity Timer (button push)|seconds|";
        /// <summary>
        /// The after-tilted variant.
        /// </summary>
        private const string _pMDMdatWhileTilted = "|Inactivity Timer (after tilted)|seconds|";
        /// <summary>
        /// The help text requires the "PC" address type, as _pBaseAddress_NODE does.
        /// </summary>
        private const string _pMDIpAddress = "|Host Radio ID||The radio ID of the host application handling the heartbeat messages. The address type should be set to \"PC\".";
        /// <summary>
        /// The port half of the host address pair.
        /// </summary>
        private const string _pMDPort = "|Host UDP Port||The UDP port of the host application handling the heartbeat messages";

        // Heartbeat Parameters
        private const string _pHBEnabled = "r|Heartbeat Enabled||This parameter must be checked to enable Heartbeat. However, a host application is required to respond to Heartbeat messages.";
        /// <summary>
        /// The help text ends in a trailing space, which is kept as part of the fourth field when
        /// the string is split.
        /// </summary>
        private const string _pHBInterval = "|Time Interval|seconds|The time interval between sending a heartbeat messages to the host application. ";
        /// <summary>
        /// The prefix is "t" and the unit is "seconds".
        /// </summary>
        private const string _pHBReplyTimeout = "t|Reply Timeout|seconds|";

        // Sensitivy Parameters
        private const string _pMovJerkLength = "tr|Jerk Time Interval|milliseconds|";
        /// <summary>
        /// Like _pMovJerkLength, most sensitivity parameters are "tr" with empty help. Only
        /// _pMovTiltAngle and the two double-tap thresholds carry help text.
        /// </summary>
        private const string _pMovJerkThreshold = "tr|Jerk Threshold||";
        /// <summary>
        /// The time half of the vibration pair, in milliseconds.
        /// </summary>
        private const string _pMovVibrLength = "tr|Vibration Time Interval|milliseconds|";
        /// <summary>
        /// The threshold half of the vibration pair, with no unit.
        /// </summary>
        private const string _pMovVibrThreshold = "tr|Vibration Threshold||";
        /// <summary>
        /// The unit is "half milliseconds". Taken literally, a stored 400 means 200 ms, unlike the
        /// plain "milliseconds" of _pMovKKLatency and _pMovKKWindow.
        /// </summary>
        private const string _pMovKKTimeLimit = "tr|Double Click Time Limit|half milliseconds|";
        /// <summary>
        /// The unit is "milliseconds".
        /// </summary>
        private const string _pMovKKLatency = "tr|Double Click Latency|milliseconds|";
        /// <summary>
        /// The unit is "milliseconds".
        /// </summary>
        private const string _pMovKKWindow = "tr|Double Click Window|milliseconds|";
        /// <summary>
        /// The unit is "percent".
        /// </summary>
        private const string _pMovAccTolerance = "tr|Accelerometer Tolerance|percent|";
        /// <summary>
        /// The prefix is "r", not "tr". The unit is "degrees", measured against the reference
        /// orientation from _pMDTiltRef.
        /// </summary>
        private const string _pMovTiltAngle = "r|Tilt Minimum Angle|degrees|The radio is in \"excess tilt\" if its orientation differs from the reference orientation by at least this angle.";
        /// <summary>
        /// This shares its help text with _pMovKKZThreshold; only the axis in the name differs.
        /// </summary>
        private const string _pMovKKXYThreshold = "tr|Double Tap Sensitivity (X, Y)||Adjusts the sensitivity for the double tap feature. If the radio speakers are inadvertently causing double taps, then this should be set to 'Low'.";
        /// <summary>
        /// The Z-axis twin of _pMovKKXYThreshold.
        /// </summary>
        private const string _pMovKKZThreshold = "tr|Double Tap Sensitivity (Z)||Adjusts the sensitivity for the double tap feature. If the radio speakers are inadvertently causing double taps, then this should be set to 'Low'.";

        // Bandwidth Management Parameters
        private const string _pM27InterimAckTimeout = "tr|Interim Ack Timeout|milliseconds|";
        /// <summary>
        /// The only one in this run with a unit, "milliseconds". The MAP27 parameters that follow
        /// have empty units and help.
        /// </summary>
        private const string _pM27T0 = "tr|MAP27 T0||";
        /// <summary>
        /// These have "tr" prefixes and empty unit and help.
        /// </summary>
        private const string _pM27T1 = "tr|MAP27 T1||";
        private const string _pM27T2 = "tr|MAP27 T2||";
        private const string _pM27T3 = "tr|MAP27 T3||";
        private const string _pM27T4 = "tr|MAP27 T4||";
        /// <summary>
        /// Another MAP27 value with empty unit and help.
        /// </summary>
        private const string _pM27AckR = "tr|MAP27 ACKR||";
        private const string _pM27N2 = "tr|MAP27 N2||";
        private const string _pM27N3 = "tr|MAP27 N3||";
        /// <summary>
        /// The baud rate here is an index, not a rate; compare _pUart0Baudrate's "bits/second".
        /// </summary>
        private const string _pM27BaudIndex = "tr|MAP27 Baud Index||";

        /// <summary>
        /// The UART 0 and UART 1 descriptors run in parallel, seven fields each, in the same order.
        /// Only the baud rates carry a unit.
        /// </summary>
        private const string _pUart0Baudrate = "tr|UART 0 Baudrate|bits/second|";
        private const string _pUart0Pacing = "tr|UART 0 Pacing||";
        private const string _pUart0Flags = "tr|UART 0 Flags||";
        private const string _pUart0DataLength = "tr|UART 0 Data Length||";
        private const string _pUart0Parity = "tr|UART 0 Parity||";
        private const string _pUart0StopBits = "tr|UART 0 Stop Bits||";
        private const string _pUart0CharDelay = "tr|UART 0 Char Delay||";
        /// <summary>
        /// This mirrors _pUart0Baudrate for the second UART.
        /// </summary>
        private const string _pUart1Baudrate = "tr|UART 1 Baudrate|bits/second|";
        private const string _pUart1Pacing = "tr|UART 1 Pacing||";
        private const string _pUart1Flags = "tr|UART 1 Flags||";
        private const string _pUart1DataLength = "tr|UART 1 Data Length||";
        private const string _pUart1Parity = "tr|UART 1 Parity||";
        private const string _pUart1StopBits = "tr|UART 1 Stop Bits||";
        private const string _pUart1CharDelay = "tr|UART 1 Char Delay||";
        /// <summary>
        /// This starts three mask parameters with empty unit and help.
        /// </summary>
        private const string _pTmpIOPinInvertLevelsMask = "tr|Invert Levels Mask||";
        private const string _pTmpIOPinInitialOutputMask = "tr|Initial Output Mask||";
        private const string _pTmpIOPinEnabledMask = "tr|IO Pin Enabled Mask||";
        /// <summary>
        /// This pairs with _pNxegTmoRsp2, and the two have identical shape.
        /// </summary>
        private const string _pNxegTmoRsp1 = "tr|Nexedge TMO RSP 1||";
        private const string _pNxegTmoRsp2 = "tr|Nexedge TMO RSP 2||";
        /// <summary>
        /// There are four option lines separated by "\n" only. They refer to the STX, ETX and
        /// Escape characters defined by the next three constants and to the delay in
        /// _pPassthruMaxCharDelay.
        /// </summary>
        private const string _pPassthruFlags = "r|Passthru Flags||STX Char Enabled: If checked, all characters received before the Passthru STX Char are ignored.\nEXT Char Enabled: If checked, all characters received up to and including the Passthru ETX Char are transmitted if the Passthru ETX Char is received.\nEscape Char Enabled: If checked, then the characters immediate following a Passthru Escape Char cannot be interpretted as either the STX of ETX Char.\nMax Char Delay Enabled: If checked, if no characters have been received for this interval of time, then all characters that have been received are transmitted.";
        /// <summary>
        /// The unit field reads "decimal", naming the number base in which the character value is
        /// entered rather than a measurement.
        /// </summary>
        private const string _pPassthruEsc = "r|Passthru Escape Char|decimal|If a character with this value is received, then it is interpretted as the Passthru Escape Char. See Escape Char Enabled.";
        /// <summary>
        /// The same "decimal" unit convention as _pPassthruEsc.
        /// </summary>
        private const string _pPassthruStx = "r|Passthru STX Char|decimal|If a character with this value is received, then it is interpretted as the Passthru STX Char. See STX Char Enabled";
        /// <summary>
        /// The same "decimal" unit convention as _pPassthruEsc.
        /// </summary>
        private const string _pPassthruEtx = "r|Passthru ETX Char|decimal|If a character with this value is received, then it is interpretted as the Passthru ETX Char. See ETX Char Enabled.";
        /// <summary>
        /// The unit is "milliseconds"; the help only points back to the flag line in
        /// _pPassthruFlags.
        /// </summary>
        private const string _pPassthruMaxCharDelay = "r|Passthru Max Char Delay|milliseconds|See Max Char Delay Enabled.";
        /// <summary>
        /// The prefix is "r", with help and no unit.
        /// </summary>
        private const string _pTmpOptionFlags = "r|Wiring Configuration||Specifies how the Sprite and radio are wired. This controls the Sprite's behaviour for powering down.";
        /// <summary>
        /// The unit is "milliseconds". This delay runs first, and _pTmpPendingShutdownTimeout runs
        /// after the Radio Off event is triggered.
        /// </summary>
        private const string _pTmpPowerDownTimeout = "r|Time Off Timer|milliseconds|The delay between detecting powering down and triggering the Radio Off event.";
        /// <summary>
        /// The unit is "milliseconds" and it is the second stage after _pTmpPowerDownTimeout.
        /// </summary>
        private const string _pTmpPendingShutdownTimeout = "r|Pending Shutdown Timer|milliseconds|The delay between triggering the Radio Off event and shutting down the Radio and the Sprite.";
        /// <summary>
        /// The prefix is "r" but the help is empty.
        /// </summary>
        private const string _pTmpQueryPeriod = "r|TMP Query Period|milliseconds|";

        /// <summary>
        /// The One Touch descriptors below all have an empty prefix. Only _pRioReplyTimeout carries
        /// a unit.
        /// </summary>
        private const string _pRioEnabled = "|Enable One Touch||This must be checked in order to use this One Touch function.";
        private const string _pRioButtonId = "|Button ID||The button that will trigger the telemetry command.";
        private const string _pRioButtonState = "|Button Push||The type of button push that will trigger the telemetry command.";
        /// <summary>
        /// The help text asks for the "Radio" address type, where the host-facing parameters ask
        /// for "PC".
        /// </summary>
        private const string _pRioTargetRadioId = "|Target Radio ID||The Radio ID of the radio that will receive the telemetry command. The address type should be set to \"Radio\".";
        private const string _pRioTelemetryFunction = "|Telemetry Action||The telemetry action to perform.";
        private const string _pRioTelemetryBits = "|Target VIO||The telemetry command will affect this virtual IO pin.";
        /// <summary>
        /// The unit is "milliseconds".
        /// </summary>
        private const string _pRioReplyTimeout = "|Reply Timeout|milliseconds|The Sprite will attempt to get a response to the telemetry command for this amount of time before timing out.";
        /// <summary>
        /// The help text names a "Read Channel" command by its label.
        /// </summary>
        private const string _pRioZoneChannel = "|Telemetry||The Sprite will switch to this zone ID and channel ID to send the telemetry command. This should be read using the \"Read Channel\" command.";
        /// <summary>
        /// The help text refers to the "Host Application" tab and the "Data Revert (Voice)" mode.
        /// Those are the texts in _gServer and _pMhRadioControlMode, so renaming either leaves this
        /// help stale.
        /// </summary>
        private const string _pRioFlags = "|Telemetry Options||Send on different channel: If selected, the Sprite will switch to the configured zone and channel to send the telemetry command. IMPORTANT: If this is selected, then in the Host Application tab, Radio Control Mode must be set to Data Revert (Voice).";
        /// <summary>
        /// This is the last of the One Touch descriptors.
        /// </summary>
        private const string _pRioDescription = "|Description||Description for the telemetry command, it is displayed on the radio for user feedback.";

        /// <summary>
        /// There are four "\r\n"-separated option lines. The last two depend on _pWdtPassthruPeriod
        /// and _pWdtHostPeriod for their time limits.
        /// </summary>
        private const string _pWdtFlags = "|WDT Flags||Check Radio Interface: If enabled, a reset recovery is attempted if there are communication errors between the Sprite and the connected radio.\r\nEnable Radio Power Cycle without Sprite Reset: The radio is always power cycled. If this is enabled, on the first radio check failure, the Sprite is not reset. If this is not enabled, then it will always reset the Sprite. \r\nEnable Peripheral Heartbeat Check: If enabled, a reset recovery is attempted if no passthru message is received from the peripheral in the time period specified.\r\nEnable Host/Peer Heartbeat Check: If enabled, a reset recovery is attempted if no pasthru muessage is recevied from a host/peer in the time period spcecified.";
        /// <summary>
        /// The unit is "attempts", counting consecutive errors before recovery.
        /// </summary>
        private const string _pWdtRadioCheckLimit = "|WDT Radio Check Limit|attempts|Number of consecutive communication errors with the radio before a reset recovery is attempted.";
        /// <summary>
        /// This starts three radio-check descriptors with empty unit and help.
        /// </summary>
        private const string _pWdtRadioCheckSigmode = "|WDT Radio Check Signal Mode||";
        private const string _pWdtRadioCheckChzn = "|WDT Radio Check Channel Zone||";
        private const string _pWdtRadioCheckRssi = "|WDT Radio Check RSSI||";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pWdtRadioCheckPeriod = "|WDT Radio Check Period|seconds|Number of seconds between a radio communications check.";
        /// <summary>
        /// The unit is "seconds"; this is the period behind the peripheral heartbeat option in
        /// _pWdtFlags.
        /// </summary>
        private const string _pWdtPassthruPeriod = "|WDT Passthru Period|seconds|A reset recovery is attempted if no passthru message has been received from the peripheral in this many seconds.";
        /// <summary>
        /// The unit is "seconds"; this is the period behind the host/peer heartbeat option in
        /// _pWdtFlags.
        /// </summary>
        private const string _pWdtHostPeriod = "|WDT Host Period|seconds|A reset recovery is attempted if no passthru message has been received from a peer/host in this many seconds.";
        /// <summary>
        /// The prefix is "t" and the unit is "seconds", with empty help.
        /// </summary>
        private const string _pWdtXnlMaxLoopPeriod = "t|WDT XNL Max Loop Period|seconds|";
        /// <summary>
        /// The prefix is "t", with no unit.
        /// </summary>
        private const string _pWdtUsbResetLimit = "t|WDT USB Reset Limit||";

        // Forms Parameters
        private const string _pForm1 = "|Form #1||Import a .sprform file generated by the Sprite Form Builder application.";
        /// <summary>
        /// This has the same help text as _pForm1; only the slot number in the name differs.
        /// </summary>
        private const string _pForm2 = "|Form #2||Import a .sprform file generated by the Sprite Form Builder application.";
        /// <summary>
        /// Third of the four identical form slot descriptors.
        /// </summary>
        private const string _pForm3 = "|Form #3||Import a .sprform file generated by the Sprite Form Builder application.";
        /// <summary>
        /// Fourth form slot; _pFormFormId's help text counts these as "4 slots".
        /// </summary>
        private const string _pForm4 = "|Form #4||Import a .sprform file generated by the Sprite Form Builder application.";
        /// <summary>
        /// There are seven "\r\n"-separated option lines. _pFormFlagsUser2 repeats all seven and
        /// appends an eighth, "Enable auto-resend".
        /// </summary>
        private const string _pFormFlagsUser = "t|Form Flags||Server messages wakes up app: Form related messages from the server will start the Form app if it is not already running.\r\nEnable audible alerts for server messages: If a message from the server needs attention, an audible alert will be generated until the message is viewed by the user.\r\nUse menu to exit: The menu button will exit the Form app.\r\nAllow form re-edit: Allows the edit the form after it is completed by hitting the back button.\r\nPTT causes Forms app to exit: The Form app exits if the user does PTT.\r\nRetrieve Form Reports at later time: The server has the option of retrieving Form Reports that were missed.\r\nMust wait for valid time: A form cannot be sent to the host application until a valid time is received from either the GPS antenna or the host application.";
        /// <summary>
        /// The first seven lines match _pFormFlagsUser and must be kept in step with it. The
        /// appended line connects to the limit held in _pFormAutoResendLimit.
        /// </summary>
        private const string _pFormFlagsUser2 = "t|Form Flags||Server messages wakes up app: Form related messages from the server will start the Form app if it is not already running.\r\nEnable audible alerts for server messages: If a message from the server needs attention, an audible alert will be generated until the message is viewed by the user.\r\nUse menu to exit: The menu button will exit the Form app.\r\nAllow form re-edit: Allows the edit the form after it is completed by hitting the back button.\r\nPTT causes Forms app to exit: The Form app exits if the user does PTT.\r\nRetrieve Form Reports at later time: The server has the option of retrieving Form Reports that were missed.\r\nMust wait for valid time: A form cannot be sent to the host application until a valid time is received from either the GPS antenna or the host application.\r\nEnable auto-resend: If enabled, the Sprite will automatically attempt resending the form X times if the host application .";
        /// <summary>
        /// The same name, "Form Flags", and the same "t" prefix as the user variants, but with
        /// empty help.
        /// </summary>
        private const string _pFormFlagsFactory = "t|Form Flags||";
        /// <summary>
        /// The help text selects, among the loaded slots, the form with this ID and the highest
        /// revision.
        /// </summary>
        private const string _pFormFormId = "|Form ID To Load||There are 4 slots to load forms by importing a \".sprform\" file. Of those forms, the one that is displayed to the user is the form with this Form ID and the highest revision.";
        /// <summary>
        /// The ID half of the navigate pair, with empty help.
        /// </summary>
        private const string _pFormNavigateId = "t|Navigate Form ID||";
        /// <summary>
        /// The revision half of the navigate pair.
        /// </summary>
        private const string _pFormNavigateRev = "t|Navigate Form Rev||";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pFormToAlertSec = "t|Audible Alert Interval|seconds|The audible alert will generate a tone at this interval until it has finished.";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pFormToResendSec = "t|Resend Timeout|seconds|The number of seconds that the user must wait before being able to re-send a filled out form.";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pFormToQuitSec = "t|Quit Timeout|seconds|The Form app will automatically exit if there has been no input for this period of time.";
        /// <summary>
        /// No prefix, unlike the "t" form timing parameters around it. The help text says manual
        /// resends remain possible after the limit.
        /// </summary>
        private const string _pFormAutoResendLimit = "|Max Auto Resend||The maximum number of times that the Sprite will automatically attempt to resend a form if it was not received by the server. Manual resends may still be attempted after the limit is reached.";
        /// <summary>
        /// The unit is "seconds". This delay comes before the first request; _pSvrTimeInterval
        /// spaces the later ones.
        /// </summary>
        private const string _pSvrTimeDelay = "t|Server Time Request Delay|seconds|On start up, if the correct time is not known after this amount of time, a message will be sent to the host application to request the time.";
        /// <summary>
        /// The unit is "seconds", the gap between repeated time requests.
        /// </summary>
        private const string _pSvrTimeInterval = "t|Server Time Retry Interval|seconds|The amount of time waited between requesting the time from the host application.";
        /// <summary>
        /// The help text excludes the first attempt from the count. A value of 3 therefore allows
        /// up to 4 requests in total.
        /// </summary>
        private const string _pSvrTimeRetries = "t|Server Time Retries|retries|The maximum number of times that the time can be requested from the host application (not including the first attempt).";
        /// <summary>
        /// A single option line. It gates the requests timed by the three preceding parameters.
        /// </summary>
        private const string _pSvrTimeFlags = "t|Server Time Flags||Enable Requests: Allows the Sprite to request the current time from a host application if it is not able to get a time from the GPS antenna.";

        // Tunneled VIO Parameters
        private const string _pTmpIopBitNumber = "t|IOP: Input Pin||This input pin will be monitored for an IO pattern instead of the typical high and low state.";
        /// <summary>
        /// Every IOP descriptor has a name field beginning "IOP: ". The colon is inside the name
        /// and does not affect a split on '|'.
        /// </summary>
        private const string _pTmpIopEdgeCount = "t|IOP: Edge Count||The number of edges that occur in order to register the IO pattern.";
        /// <summary>
        /// No unit; the count of edges needed to register a pattern.
        /// </summary>
        private const string _pTmpIopEdgeType = "t|IOP: Edge Type and Off State||The first value is which edge types contribute to the edge count. The second value is what the state of the pin should be while it is \"off\".";
        /// <summary>
        /// The help text gives a maximum of 255 milliseconds. That limit is stated only in text and
        /// is not checked here.
        /// </summary>
        private const string _pTmpIopDebounceMs = "t|IOP: Debounce Time|milliseconds|After seeing an edge, following edges are ignored for this amount of time. Max 255 milliseconds.";
        /// <summary>
        /// The help text gives a maximum of 65535 milliseconds, as do the guard and off times.
        /// </summary>
        private const string _pTmpIopSequenceTime = "t|IOP: Sequence Time|milliseconds|The edge count must occur within this time frame. Max 65535 milliseconds.";
        /// <summary>
        /// The unit is "milliseconds", with the same stated maximum.
        /// </summary>
        private const string _pTmpIopGuardTime = "t|IOP: Guard Time|milliseconds|Edges are ignored for this length of time after an IO pattern is registered. Max 65535 milliseconds.";
        /// <summary>
        /// The unit is "milliseconds". The help orders this period after the guard time.
        /// </summary>
        private const string _pTmpIopOffTime = "t|IOP: Off Time|milliseconds|The period of time after the guard time for which if no edges are detected, then the IO pattern is deregistered. Max 65535 milliseconds.";

        // Readers Parameters
        private const string _pTrDelayBetweenPollMs = "t|Delay Between Poll|milliseconds|";
        /// <summary>
        /// This string has empty prefix, name and unit. A split on '|' gives "", "", "" and the
        /// help sentence, so it is the one reader descriptor with no display name.
        /// </summary>
        private const string _pTrCfgFlags = "|||Enables the readers that are installed in the node.";
        /// <summary>
        /// The help text makes 0 mean "no filtering".
        /// </summary>
        private const string _pTrSiteFilter = "t|Site Filter||The reader will ignore tags that do not have this site ID. If 0, no filtering is done";
        /// <summary>
        /// No prefix, with a help text and no unit.
        /// </summary>
        private const string _pTrRssiThreshold = "|RSSI Threshold||The reader will ignore tags that it has read with an RSSI value below this threshold.";
        /// <summary>
        /// The prefix is "t", with empty unit and help.
        /// </summary>
        private const string _pTrGain = "t|Gain||";
        /// <summary>
        /// Empty unit and help.
        /// </summary>
        private const string _pTrAlarmFilter = "|Alarm Filter||";
        /// <summary>
        /// Empty unit and help.
        /// </summary>
        private const string _pTrTtl = "|TTL||";
        /// <summary>
        /// This starts the _pTlnc parameters. Their units include "seconds", "bytes" and "slots".
        /// </summary>
        private const string _pTlncUseCountLimit = "t|Use Count Limit||";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pTlncRegistrationThreshold = "t|Registration Threshold|seconds|";
        /// <summary>
        /// The unit is "bytes".
        /// </summary>
        private const string _pTlncBytesPerSlot = "t|Default Bytes Per Slot|bytes|";
        /// <summary>
        /// The unit is "bytes"; it is added per slot beyond the default.
        /// </summary>
        private const string _pTlncExtraBytesPerAdSlot = "t|Extra Bytes Per Additional Slot|bytes|";
        /// <summary>
        /// The unit is "slots".
        /// </summary>
        private const string _pTlncMinWaitForRepeat = "t|Min Slots to Wait for Repeat|slots|";
        /// <summary>
        /// The unit is "slots".
        /// </summary>
        private const string _pTlncMinWaitForAllocated = "t|Min Slots to Wait for Allocated|slots|";
        /// <summary>
        /// The unit is "slots", counted per frame according to the help text.
        /// </summary>
        private const string _pTlncMaxFreeSlotUsed = "t|Max Free Slots Used|slots|The maximum number of free slots that can be used in a frame.";
        /// <summary>
        /// No prefix, with help and no unit.
        /// </summary>
        private const string _pTlncStandardSiteId = "|Standard Site ID||The standard site ID that is used by the tags.";
        /// <summary>
        /// No prefix, with help and no unit.
        /// </summary>
        private const string _pTlncNdci = "|NDCI||The ID assigned to the node which determines which slot it can transmit in.";

        // Alarm Handler Parameters
        private const string _pAhAlarmEnabled = "|Enabled||The notification must be enabled in order to be triggered.";
        /// <summary>
        /// There are two "\r\n"-separated option lines.
        /// </summary>
        private const string _pAhAlarmFlags = "|Options||Light up center LED: If enabled, the center LED will be lit up in addition to the outer LED(s).\r\nOnly show direction: If enabled, then the alarm will be displayed if the direction of the alarm is known (i.e. the entire outer LED ring will not be lit).";
        /// <summary>
        /// The alarm handler descriptors use generic names such as "Options" and "LED Colour".
        /// These names repeat in meaning, though not in text, across other groups.
        /// </summary>
        private const string _pAhAlarmColour = "|LED Colour||The colour that is displayed when the notification is triggered.";
        private const string _pAhAlarmPatternId = "|LED Pattern||Indicates which flashing pattern the LEDs will use.";
        private const string _pAhAlarmToneId = "|Sound||The tone that is sounded when the notification is entered.";
        private const string _pAhAlarmVolOffset = "|Volume Offset||Will bias the volume of the tone for this notification.";
        /// <summary>
        /// The help text states that a higher precedence wins when several notifications are
        /// active.
        /// </summary>
        private const string _pAhAlarmPrecedence = "t|Precedence||If multiple notifications are active, the precedence determines the order in which they are displayed. A notification with a higher precendence will get priority.";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pAhAlarmTimeout = "t|Timeout|seconds|If the notification is no longer active, then it will still be displayed for this amount of time before timing out.";
        /// <summary>
        /// There are two "\r\n"-separated option lines, "Distance Test" and "Collision Test".
        /// _pAdGpsAlarmThreshold's unit depends on which is chosen.
        /// </summary>
        private const string _pAdGpsAlarmType = "|Test Type||Distance Test: The notification will trigger if a peer is closer than the distance specified.\r\nCollision Test: The speed and directions of the unit and the peer are used to determine the rate that they are approaching each other. The notification will trigger if the unit and the peer will meet each other within the specified time given their current speed and directions.";
        /// <summary>
        /// The unit field names two units, meters for a distance test and seconds for a collision
        /// test. The meaning of a value depends on the _pAdGpsAlarmType choice.
        /// </summary>
        private const string _pAdGpsAlarmThreshold = "|Trigger Threshold|meters (distance) or seconds (collision)|The threshold for triggering the notifications described in the GPS Alarm Type";
        /// <summary>
        /// No unit; a plain RSSI threshold.
        /// </summary>
        private const string _pAdRssiAlarmThreshold = "|Trigger Threshold||The notification is triggered if an RSSI reading from a peer exceeds this value.";
        /// <summary>
        /// The prefix is "t", with help and no unit.
        /// </summary>
        private const string _pAdUseAltitudeForDistance = "t|Use Altitude||If enabled, the difference in altitude is used in the calculations to determine the distance to another unit. Otherwise only the difference in latitude and longitude is used.";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pAdGpsTrustedMaxAge = "t|Peer GPS Max Age|seconds|A peer's GPS information will only be used in proximity tests if it is more recent than the max age.";
        /// <summary>
        /// The unit is "seconds", matching _pAdGpsTrustedMaxAge for RSSI data.
        /// </summary>
        private const string _pAdRssiTrustedMaxAge = "t|Peer RSSI Max Age|seconds|A peer's RSSI information will only be used in proximity tests if it is more recent than the max age.";
        /// <summary>
        /// No prefix, with help and no unit.
        /// </summary>
        private const string _pAhLedRotations = "|Rotate Display||Rotates the display by the amount indicated.";

        // Proximity Alerting Parameters
        private const string _pStaMovingMinSpeed = "t|Min Speed for Moving|m/s|";
        /// <summary>
        /// The prefix is "t" and the unit is "m/s". That is the abbreviated form, where earlier
        /// parameters spell out "meters/second".
        /// </summary>
        private const string _pStaOrientationMinSpeed = "t|Min Speed for Orientation|m/s|";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pStaOrientationSecondsReq = "t|Time for Orientation|seconds|";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pStaStoppedSecondsReq = "t|Time for Stopped|seconds|";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pStaGpsMaxAge = "t|GPS Max Age|seconds|";
        /// <summary>
        /// The unit field holds an allowed range, "(1-4095)", rather than a unit. The help text
        /// requires each value to be unique across units.
        /// </summary>
        private const string _pStaAddress = "|Device Address|(1-4095)|The address given to the unit. This must be unique over all deployed units in the fleet.";
        /// <summary>
        /// This starts a long run of "t"-prefixed radio timing parameters. Most have empty help,
        /// and some use a "microseconds" unit.
        /// </summary>
        private const string _pRnphTestMode = "t|Test Mode||";
        /// <summary>
        /// The unit is "microseconds", finer than any other unit in the class.
        /// </summary>
        private const string _pRnphSlot0StartUs = "t|Slot0 Start|microseconds|";
        private const string _pRnphSlotTimeOfSynchAddress = "t|Slot Time of Synch Address||";
        private const string _pRnphNoGpsMaxAge = "t|No GPS Max Age||";
        private const string _pRnphOldGpsMaxAge = "t|Old GPS Max Age||";
        /// <summary>
        /// The unit is "microseconds"; this is the transmit half of the guard pair.
        /// </summary>
        private const string _pRnphSlotGuardTxUs = "t|Slot Guard TX|microseconds|";
        /// <summary>
        /// The unit is "microseconds"; this is the receive half of the guard pair.
        /// </summary>
        private const string _pRnphSlotGuardRxUs = "t|Slot Guard RX|microseconds|";
        private const string _pRnphInitialSearchOffset = "t|Initial Search Offset||";
        /// <summary>
        /// The unit is "microseconds".
        /// </summary>
        private const string _pRnphSynchWidthUs = "t|Synch Width|microseconds|";
        /// <summary>
        /// The unit is "microseconds".
        /// </summary>
        private const string _pRnphSynchFirstOffsetUs = "t|Synch First Offset|microseconds|";
        private const string _pRnphSynchCodeDelay = "t|Synch Code Delay||";
        private const string _pRnphMaxRxrdyWaitInSynch = "t|Max RX Ready Wait In Synch||";
        private const string _pRnphSynchMinRssi = "t|Synch Min RSSI||";
        private const string _pRnphSynchTxSlots = "t|Synch TX Slots||";
        private const string _pRnphSynchTxRandMax = "t|Synch TX Random Max||";
        private const string _pRnphHopRotate = "t|Hop Rotate||";
        private const string _pRnphNumberOfDataSlots = "t|Number of Data Slots||";
        private const string _pRnphProbeMode = "t|Probe Mode||";
        private const string _pRnphDebugSynchSlotIndex = "t|Debug Synch Slot Index||";
        private const string _pRnphSynchPacketOffset = "t|Synch Packet Offset||";
        private const string _pRnphOptionFlags = "t|Option Flags||";
        private const string _pRnphMaxRssiLoopCount = "t|Max RSSI Loop Count||";
        private const string _pRnphMaxFsyncWaitInSynch = "t|Max FSync wait in Synch||";
        private const string _pRnphTimeOfFsyncInSynchSlot = "t|Time of FSync in Synch Slot||";
        /// <summary>
        /// This starts six _pSx parameters. Only _pSxBitRate has a unit, "kbps".
        /// </summary>
        private const string _pSxPowerLevel = "t|Power Level||";
        private const string _pSxPreambleLength = "t|Preamble Length||";
        /// <summary>
        /// The unit is "kbps", the only rate unit in kilobits.
        /// </summary>
        private const string _pSxBitRate = "t|Bit Rate|kbps|";
        private const string _pSxFDev = "t|Deviation||";
        private const string _pSxRxbw = "t|RXBW||";
        private const string _pSxAfcbw = "t|AFCBW||";
        /// <summary>
        /// The unit is "milliseconds".
        /// </summary>
        private const string _pPlLoopMillis = "t|PL Loop|milliseconds|";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pAhDisplayRefreshTimer = "t|Display Refresh Timer|seconds|";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pJhndRssiMoreRecentTime = "t|RSSI More Recent Time|seconds|";
        private const string _pJhndPeerOrderMode = "t|Peer Order Mode||";
        /// <summary>
        /// The unit is "seconds".
        /// </summary>
        private const string _pJhndReceiveDelay = "t|Receive Delay Estimate|seconds|";
        /// <summary>
        /// No prefix, and help text. The help names the "top" LED, with quotes escaped inside the
        /// string.
        /// </summary>
        private const string _pAhDisplayRelativeToNorth = "|Display Relative to North||If enabled, the \"top\" LED in the display corresponds to north. Otherwise the \"top\" LED corresponds to the direction that the unit is travelling it.";
        /// <summary>
        /// The prefix is "t", with empty unit and help.
        /// </summary>
        private const string _pAhMaxAlarms = "t|Max Concurrent Alarms||";

        // Event Descriptions
        private const string _ePttEvent = "PTT|This event is triggered when the user of the radio presses PTT on the mic to make a call";
        /// <summary>
        /// Each event description has two '|'-separated fields, name and description, with no
        /// prefix or unit. Split on '|', this gives "Turn" and the sentence.
        /// </summary>
        private const string _eTurnEvent = "Turn|This event is triggered when the vehicle has changed its bearing by the specific amount.";
        /// <summary>
        /// Two fields: name and description.
        /// </summary>
        private const string _eSpeedingEvent = "Speeding|This event is triggered when the average speed of a vehicle over a specified time interval exceeds the configured speed.";
        /// <summary>
        /// This pairs with _pIgnitionOnReportDelay.
        /// </summary>
        private const string _eIgnitionOnEvent = "Ignition On|This event is triggered when the ignition of the vehicle is turned on.";
        /// <summary>
        /// This pairs with _pIgnitionOffReportDelay.
        /// </summary>
        private const string _eIgnitionOffEvent = "Ignition Off|This event is triggered when the ignition of the vehicle is turned off.";
        /// <summary>
        /// This pairs with _pRadioOnReportDelay.
        /// </summary>
        private const string _eRadioOnEvent = "Radio On|This event is triggered when the radio is turned on.";
        /// <summary>
        /// The help text of _pTmpPowerDownTimeout and _pTmpPendingShutdownTimeout refers to this
        /// event by the name "Radio Off".
        /// </summary>
        private const string _eRadioOffEvent = "Radio Off|This event is triggered when the radio is turned off.";
        /// <summary>
        /// This pairs with _pStoppedRequiredTime and the stopped speed and distance limits.
        /// </summary>
        private const string _eStoppedEvent = "Stopped|This event is triggered when the vehicle is stopped for a certain period of time.";
        /// <summary>
        /// This pairs with _pMovingMinSpeed and _pMovingMinDistance.
        /// </summary>
        private const string _eMovingEvent = "Moving|This event is triggered when the vehicle moves after being stopped.";
        /// <summary>
        /// This pairs with _pGpsFixTimeRequired.
        /// </summary>
        private const string _eGpsFixEvent = "GPS Fix|This event is triggered when a GPS fix is received after a period of having GPS no fix.";
        /// <summary>
        /// This pairs with _pGpsNoFixTimeRequired.
        /// </summary>
        private const string _eGpsNoFixEvent = "GPS No Fix|This event is triggered when a GPS fix is lost after a period of having a GPS fix.";
        /// <summary>
        /// This pairs with _pRequiredDistance, whose unit is km.
        /// </summary>
        private const string _eDistanceEvent = "Distance|This event is triggered every time the vehicle moves by the specified distance.";
        /// <summary>
        /// This pairs with the VIO condition and watch bitmask descriptors.
        /// </summary>
        private const string _eVioEvent = "VIO|This event is triggered when specific VIO conditions configured for the VIO Event are met.";
        /// <summary>
        /// This pairs with _pPeriodicTimeInterval and _pPeriodicConditions.
        /// </summary>
        private const string _ePeriodicEvent = "Periodic|This event is triggered on a specified time interval.";
        /// <summary>
        /// The name is "Waypoint (Circle)", singular, while _gWaypoints reads "Waypoints (Circle)".
        /// An exact string match between event and group names fails.
        /// </summary>
        private const string _eWaypointEvent = "Waypoint (Circle)|This event is triggered when the vehicle is detected to be close enough to a waypoint stored in the device.";
        /// <summary>
        /// This pairs with _pEmerReportDelay.
        /// </summary>
        private const string _eEmergencyEvent = "Emergency|This event is triggered when the Sprite detects that the radio has entered emergency mode.";
        /// <summary>
        /// This pairs with _pChannelChangeDelay, whose unit is milliseconds.
        /// </summary>
        private const string _eChannelChangeEvent = "Channel Change|This event is triggered when the Sprite detects that the radio has changed from one voice channel to another.";
        /// <summary>
        /// This pairs with _pTrackingTimeInterval and _pTrackingLength.
        /// </summary>
        private const string _eTrackingEvent = "Tracking|This event is triggered on an interval when the device is in Tracking mode";
        /// <summary>
        /// The help text of _pWaypointFlags defines the safe area as being inside at least one
        /// waypoint flagged as safe area.
        /// </summary>
        private const string _eSafeAreaEvent = "Safe Area|This event is triggered when the radio is not inside the set of waypoints marked as the safe area.";
        /// <summary>
        /// This pairs with _pRssiSuspendTime and _pRssiEventFlags.
        /// </summary>
        private const string _eRssiCaptureEvent = "RSSI Capture|This event is triggered when a valid RSSI value is captured.";
        /// <summary>
        /// The name "User Action" differs from the constant's wording, and it pairs with
        /// _pUserInputStatus.
        /// </summary>
        private const string _eUserInputEvent = "User Action|This event is triggered when the user pushes a radio button that has been programmed to generate a Sprite report.";
        /// <summary>
        /// The singular form "Waypoint (Polygon)" differs from the group name "Waypoints (Polygon)"
        /// in _gPolygons.
        /// </summary>
        private const string _ePolygonEvent = "Waypoint (Polygon)|This event is triggered when the vehicle is inside or outside of a set of GPS points defined by a polygon.";

        // Alarm Handler Alarm Descriptions
        private const string _aAlarmNoGps = "No GPS|This notification is used to indicate that the unit does not have a good GPS fix.";
        /// <summary>
        /// Like the event descriptions, alarm descriptions have two fields, name and description.
        /// </summary>
        private const string _aAlarmRssi = "RSSI|This notificiation is tested when a GPS test cannot be done on a peer because either the unit or the peer does not have a good GPS position. This is triggered when an RSSI reading from a peer exceeds a certain value.";
        /// <summary>
        /// Two fields; the threshold and test type come from _pAdGpsAlarmType and
        /// _pAdGpsAlarmThreshold.
        /// </summary>
        private const string _aAlarmGps = "GPS|The GPS information from the unit and a peer to determine if the user should be notified. The notification can be based off of distance or closing speed.";
        /// <summary>
        /// The description field is empty. A split on '|' gives "Emergency" and an empty string,
        /// the same shape as a group name.
        /// </summary>
        private const string _aAlarmEmergency = "Emergency|";

        // Write check bit mask
        private const WriteCheckActions WC_ALL_OPTIONS = WriteCheckActions.Skip | WriteCheckActions.Overwrite | WriteCheckActions.Abort;
    }
}
