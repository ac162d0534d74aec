/*
 * Builds the tree of parameter groups for the configuration UI and hosts each group's parameter
 * controls in a WinForms panel. GenerateGroupPanels creates groups from the version's group, event
 * and alarm definitions. It routes each parameter into one group by a computed id, uses the group
 * with id -2 when no group matches, and drops empty leaf groups. Callers then call CreatePanel on
 * a group, and Show or Hide do nothing until it has run; the panel is built once and reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordafen.SpriteLib.Protocol;
using Nordafen.SpriteLib.Pds;

namespace Nordafen.SpriteLib.Config
{
    public class GroupPanel : IDisposable
    {
        /// <summary>
        /// True when no parameter was routed here; an empty group is still kept while another group
        /// names it as parent.
        /// </summary>
        public bool IsEmpty
        {
            get { return _parameters.Count == 0; }
        }
        public Panel Panel
        {
            get { return _panel; }
        }
        public List<Parameter> Parameters
        {
            get { return _parameters; }
        }
        public String Name
        {
            get { return _name; }
        }
        public String Description
        {
            get { return _description; }
        }
        public int Id
        {
            get { return _id; }
        }
        public GroupPanel Parent
        {
            get { return _parent; }
        }

        private List<Parameter> _parameters = new List<Parameter>();

        private Panel _panel;

        private String _name;
        private String _description;
        private int _id;
        private GroupPanel _parent;

        public GroupPanel(int id, GroupPanel parent, String name, String description)
        {
            _id = id;
            _parent = parent;
            _name = name;
            _description = description;
        }

        private void AddP(Parameter parameter)
        {
            _parameters.Add(parameter);
        }

        /// <summary>
        /// Event group ids start at 1000 with 20 slots per event type, so type 2, instance 3 gives
        /// 1000 + 40 + 3 = 1043; instance 20 and above would land in the next type's slots.
        /// </summary>
        private static int EventGroupId(EvtType evtType, uint evtIndex)
        {
            return 1000 + (int)evtType * 20 + (int)evtIndex;
        }

        /// <summary>
        /// Alarm group ids are 2000 plus the alarm's enum value, which keeps them clear of the
        /// 1000-based event ids for small values.
        /// </summary>
        public static int AlarmGroupId(CasAlarm alarm)
        {
            return 2000 + (int)alarm;
        }

        /// <summary>
        /// Linear search that returns the first group with the id, or null when no group has it.
        /// </summary>
        private static GroupPanel FindGroupPanel(List<GroupPanel> groupPanels, int groupId)
        {
            foreach(GroupPanel groupPanel in groupPanels)
                if (groupPanel.Id == groupId)
                    return groupPanel;
            return null;
        }

        public static List<GroupPanel> GenerateGroupPanels(List<Parameter> parameters, VersionInfo versionInfo)
        {
            List<GroupPanel> groupPanels = new List<GroupPanel>();

            foreach(GroupDefinition groupDef in versionInfo.GroupDefinitions)
            {
                // The parent is looked up only among groups already created, so a parent
                // definition must come before its children; otherwise the child gets a null
                // parent.
                GroupPanel parentPanel = groupPanels.Find(gp => gp.Id == groupDef.ParentId);
                GroupPanel groupPanel = new GroupPanel(groupDef.Id, parentPanel, groupDef.Name, groupDef.Description);
                groupPanels.Add(groupPanel);
            }

            // Ids -2, -3 and -4 are fixed roots: the fallback group for unmatched parameters, and
            // the parents of the generated event and alarm groups.
            GroupPanel masterPanel = FindGroupPanel(groupPanels, -2);
            GroupPanel eventPanel = FindGroupPanel(groupPanels, -3);
            GroupPanel alarmPanel = FindGroupPanel(groupPanels, -4);
            
            // One group per event instance; the name gets a 1-based suffix only when there are
            // several, so multiplicity 3 gives "Name #1" to "Name #3" for instance indexes 0 to 2.
            foreach(EventDefinition eventDef in versionInfo.EventDefinitions)
                for(uint iEvt = 0; iEvt < eventDef.Multiplicity; iEvt++)
                {
                    GroupPanel groupPanel = new GroupPanel(EventGroupId(eventDef.EvtType, iEvt),
                        eventPanel, eventDef.Name + (eventDef.Multiplicity > 1 ? String.Format(" #{0}", iEvt + 1) : ""),
                        eventDef.Description);
                    groupPanels.Add(groupPanel);
                }

            foreach(AlarmDefinition alarmDef in versionInfo.AlarmDefinitions)
            {
                // An alarm is numbered only when another definition shares its base alarm; the
                // number is its offset from the base plus one, so alarm 12 over base 10 becomes
                // "#3".
                bool bMulti = versionInfo.AlarmDefinitions.Count(ad => ad.BaseAlarm == alarmDef.BaseAlarm) > 1;
                GroupPanel groupPanel = new GroupPanel(AlarmGroupId(alarmDef.Alarm),
                    alarmPanel, bMulti ? alarmDef.Name + (" #" + ((int)alarmDef.Alarm - (int)alarmDef.BaseAlarm + 1)) : alarmDef.Name,
                    alarmDef.Description);
                groupPanels.Add(groupPanel);
            }
            foreach(Parameter p in parameters)
            {
                // Non-collated parameters go straight to their group here; collated ones are
                // placed afterwards, ordered by index.
                if (p.Def.Collate == false)
                {
                    int groupId;

                    // Event parameters go to their event instance; BaseAlarm ALL means Index is
                    // itself the alarm value; any other base alarm is offset by Index; otherwise
                    // the definition's own group id applies.
                    if (p.EvtType != EvtType.NONE)
                        groupId = EventGroupId(p.EvtType, p.Index);
                    else if (p.Def.BaseAlarm == CasAlarm.ALL)
                        groupId = AlarmGroupId((CasAlarm)p.Index);
                    else if (p.Def.BaseAlarm != CasAlarm.NONE)
                        groupId = AlarmGroupId((CasAlarm)((int)p.Def.BaseAlarm + p.Index));
                    else
                        groupId = p.Def.GroupId;

                    GroupPanel groupPanel = FindGroupPanel(groupPanels, groupId);
                    if(groupPanel == null)
                        groupPanel = masterPanel;
                    groupPanel.AddP(p);

                }
            }
            int ix = 0;
            // Collated parameters are added in rounds by Index: every index-0 parameter first,
            // then index 1, and so on. Within a group they end up interleaved by index, keeping
            // list order inside each round. Alarm-based routing is not applied to them.
            List<Parameter> delayedPanels = new List<Parameter>(parameters.Where(p => p.Def.Collate == true));
            while(delayedPanels.Count > 0)
            {
                foreach(Parameter p in delayedPanels.Where(p => p.Index == ix))
                {
                    GroupPanel groupPanel = FindGroupPanel(groupPanels, p.EvtType != EvtType.NONE ? EventGroupId(p.EvtType, p.Index) : p.Def.GroupId);
                    if(groupPanel == null)
                        groupPanel = masterPanel;
                    groupPanel.AddP(p);
                }

                delayedPanels.RemoveAll(p => p.Index == ix);

                ix++;
            }
            // Each pass drops empty groups that no remaining group names as parent; the second
            // pass catches parents whose only children the first pass removed.
            groupPanels.RemoveAll(groupPanel => groupPanel.IsEmpty && !groupPanels.Exists(gp => gp.Parent == groupPanel));
            groupPanels.RemoveAll(groupPanel => groupPanel.IsEmpty && !groupPanels.Exists(gp => gp.Parent == groupPanel));

            return groupPanels;
        }

        public override string ToString()
        {
            return "Grou Panel: " + _name;
        }

        /// <summary>
        /// Builds the panel only on the first call. It starts hidden and is added to parent, and
        /// each parameter control is moved into it.
        /// </summary>
        public void CreatePanel(Control parent)
        {
            if(_panel != null)
                return;

            _panel = new Panel();
            _panel.Dock = DockStyle.Fill;
            _panel.AutoSize = true;

            _panel.AutoScroll = true;
            _panel.Hide();
            
            foreach(Parameter p in _parameters)
            {
                _panel.Controls.Add(p.Control);
                p.Control.Dock = DockStyle.Top;
                // With Dock Top, the frontmost control is docked last and sits lowest, so bringing
                // each control to front in turn keeps list order from top to bottom.
                p.Control.BringToFront();
            }
            parent.Controls.Add(_panel);
        }

        /// <summary>
        /// Has no effect until CreatePanel has built the panel; the same holds for Hide.
        /// </summary>
        public void Show()
        {
            if (_panel == null)
                return;
            _panel.Visible = true;
        }

        public void Hide()
        {
            if (_panel == null)
                return;
            _panel.Visible = false;
        }

        public void Dispose()
        {
        }
    }
}
