/*
 * Pairs a display name with a value of any type; ToString returns the name, so a list control that
 * shows items through ToString displays the name while the code reads Value.
 */
namespace Nordafen.Common.Controls
{
    public class CCBoxItem<T>
    {
        private T _val;
        private string _name;

        public T Value
        {
            get { return _val; }
            set { _val = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public CCBoxItem(string name, T val)
        {
            _name = name;
            _val = val;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
