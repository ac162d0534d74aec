/*
 * A callback that receives the task yielding a list of retrieved POP3 messages.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nordafen.Common.Mail {
    public delegate void Pop3ReceiveCallback(Task<List<Pop3Message>> task);
}
