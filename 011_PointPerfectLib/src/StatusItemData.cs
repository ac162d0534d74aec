/*
 * One titled status line, identified by one of the ID constants below, with a description and a
 * state.
 */
namespace PointPerfectLib
{
    public class StatusItemData
    {
        public const int PointPerfectID = 1;
        public const int NtripID = 2;
        public const int SerialConnectionID = 10;
        public const int GnssID = 20;
        public const int RtkID = 30;
        public const int RtkConnectionID = 40;
        public const int CalibrationID = 50;

        public int ID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public StatusItemState State { get; set; }

        /// <summary>
        /// Only ID and Title are set: Description stays null, and State defaults to Good because it
        /// is the enum's first member.
        /// </summary>
        public StatusItemData(int id, string title)
        {
            this.ID = id;
            this.Title = title;
        }
    }
}
