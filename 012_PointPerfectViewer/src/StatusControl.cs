using Current;
using PointPerfectLib;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PointPerfectViewer
{
    public partial class StatusControl : UserControl
    {
        private StatusModule Status => CPU.M<StatusModule>();

        private List<StatusItem> _items = new List<StatusItem>();

        public StatusControl()
        {
            InitializeComponent();
            Status.StatusUpdates += HandleStatusMessage;
            // The handler is added on every construction and never removed.
            CPU.Process += () => UpdateServiceStatus();            
        }

        /// <summary>
        /// Keeps one control per item ID: new IDs are added, existing ones are updated in place,
        /// and IDs missing from this message are removed.
        /// </summary>
        private void HandleStatusMessage(StatusMessage statusMessage)
        {
            foreach(var data in statusMessage.StatusItems)
            {
                var item = _items.FirstOrDefault(x => x.ID == data.ID);
                if(item == null)
                {
                    item = new StatusItem(data);
                    AddItem(item);
                }

                item.DisplayName = data.Title;
                item.Description = data.Description;
                item.State = data.State;
            }

            // Iterates over a copy because RemoveItem changes _items.
            foreach(var item in _items.ToList())
            {
                if(statusMessage.StatusItems.Any(x => x.ID == item.ID) == false)
                {
                    RemoveItem(item);
                }
            }
        }

        private void AddItem(StatusItem item, bool @dynamic = true)
        {
            Controls.Add(item);
            item.Dock = DockStyle.Top;
            // Docked Top and brought to front, so each newly added item appears above the earlier
            // ones.
            item.BringToFront();
            if (@dynamic)
            {
                _items.Add(item);
            }            
        }

        private void RemoveItem(StatusItem item)
        {
            Controls.Remove(item);
            _items.Remove(item);
        }

        private string _combinedState = "";             

        private void UpdateServiceStatus()
        {
            var started = CPU.M<DeviceManager>().IsStarted;
            var exists = File.Exists(CPU.ConfigFileName);
            // Unused counts as OK, so idle items do not make the combined state look faulty.
            var allOk = _items.All(s => s.State == StatusItemState.Good || s.State == StatusItemState.Unused);                        
            var combinedState = $"{exists}_{started}_{allOk}";

            // Runs on every Process tick, but acts only when the file, started or all-OK
            // combination changes. While stopped, each item is reset to Stopped once, not on every
            // tick.
            if (_combinedState == combinedState) return;
            _combinedState = combinedState;

            if (!CPU.M<DeviceManager>().IsStarted)
            {
                foreach (var control in Controls)
                {
                    if (control is StatusItem s)
                    {
                        s.State = StatusItemState.Stopped;
                        s.Description = "---";
                    }
                }
            }           
        }
    }
}
