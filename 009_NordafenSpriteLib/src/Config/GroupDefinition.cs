/*
 * Describes one group by id, name and description, with ParentId holding the id of another group
 * it belongs under.
 */
namespace Nordafen.SpriteLib.Config
{
    public class GroupDefinition
    {
        private string _name;
        private string _description;
        private int _id;
        private int _parentId;

        public string Name { get { return _name; } }
        public string Description { get { return _description; } }
        public int Id { get { return _id; } }
        public int ParentId { get { return _parentId; } }

        public GroupDefinition(int id, int parentId, string name, string description)
        {
            _id = id;
            _parentId = parentId;
            _name = name;
            _description = description;
        } // constructor

        /// <summary>
        /// Returns only the name, so any list that displays the object through ToString shows the
        /// group name.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
