namespace Nordafen.RadioLib.Dip
{
    /// <summary>
    /// The keep-alive message, a single "ka" field, sent both ways while logged in.
    /// </summary>
    public class Keepalive : DipMessage
    {
        public override string Description()
        {
            return "Keepalive";
        }

        protected override void FormatFields()
        {
            AddField("ka");
        }
    }
}
