namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Zalnodor "J" command; its payload is just the two sub-commands joined with no separator.
    /// </summary>
    public class TranceiverStatusRequest : ZalnodorMessage
    {
        private string _cmd2;
        private string _cmd3;

        public string Cmd2 { get { return _cmd2; } }
        public string Cmd3 { get { return _cmd3; } }

        public TranceiverStatusRequest(string cmd2, string cmd3, int seq)
            : base("J", seq)
        {
            _cmd2 = cmd2;
            _cmd3 = cmd3;
        }

        protected override string FormatPayload()
        {
            // Null sub-commands become empty text in the payload.
            return string.Format("{0}{1}", _cmd2, _cmd3);
        }

        public override string Description()
        {
            return string.Format("Request,  CMD2={0}, CMD3={1}", _cmd2, _cmd3);
        }
    }
}
