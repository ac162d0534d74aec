using System.Collections.Generic;

namespace Nordafen.Common.GUI
{
    /// <summary>
    /// A ComboQuestionBox whose options are added with their display names; the option equal to
    /// the one given at construction starts selected.
    /// </summary>
    public class ComboMessageBox<TValue> : ComboQuestionBox<TValue>
    {
        private readonly Dictionary<TValue, string> _names;
        private readonly TValue _initial;

        public TValue Result { get { return Value; } }

        public ComboMessageBox(string title, string description, TValue initial) :
            this(title, description, initial, new Dictionary<TValue, string>())
        {
        }

        private ComboMessageBox(string title, string description, TValue initial, Dictionary<TValue, string> names) :
            base(title, description, null, v => names.ContainsKey(v) ? names[v] : v.ToString())
        {
            _names = names;
            _initial = initial;
        }

        public void AddOption(TValue option, string name)
        {
            _names[option] = name;
            AddOption(option);
            if (EqualityComparer<TValue>.Default.Equals(option, _initial))
                Value = option;
        }
    }
}
