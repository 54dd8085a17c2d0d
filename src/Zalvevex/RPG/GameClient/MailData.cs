/*
 * Keeps a client-side copy of one mail message and refreshes it from a PBMailInfo message through
 * Update. Most fields change only when the message flags them as specified, so an Update with a
 * partial message keeps earlier values. The mail id and the parameter list are replaced on every
 * call. The receive and expiry times arrive as text and are parsed into longs.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class MailData : IDataContainer
    {
        public MailData()
        {
            // The parameter list and the rewards text start empty, so readers get an empty list
            // and empty text rather than null before the first Update.
            Paramers = new List<string>();
            Rewards = string.Empty;
        }

        public string Id { get; private set; }

        public string SenderId { get; private set; }

        public string Sender { get; private set; }

        public string Title { get; private set; }

        public string Content { get; private set; }

        public string Rewards { get; private set; }

        public int Type { get; private set; }

        public int Priority { get; private set; }

        public int Status { get; private set; }

        public List<string> Paramers { get; private set; }

        public long RecvTime { get; private set; }

        public long ExpireTime { get; private set; }

        public void Update(PBMailInfo data)
        {
            Id = data.mailId;
            if (data.senderIdSpecified)
            {
                SenderId = data.senderId;
            }
            if (data.senderSpecified)
            {
                Sender = data.sender;
            }
            if (data.titleSpecified)
            {
                Title = data.title;
            }
            if (data.contentSpecified)
            {
                Content = data.content;
            }
            if (data.rewardsSpecified)
            {
                Rewards = data.rewards;
            }
            if (data.typeSpecified)
            {
                Type = data.type;
            }
            if (data.prioritySpecified)
            {
                Priority = data.priority;
            }
            if (data.statusSpecified)
            {
                Status = data.status;
            }
            // Parameters are replaced, not merged, so an incoming empty list leaves this list
            // empty.
            Paramers.Clear();
            if (data.paramers.Count > 0)
            {
                for (int i = 0; i < data.paramers.Count; i++)
                {
                    Paramers.Add(data.paramers[i]);
                }
            }
            if (data.recvTimeSpecified)
            {
                // long.Parse throws on text that is not an integer. When it throws here,
                // ExpireTime is not reached in this call and keeps its old value.
                RecvTime = long.Parse(data.recvTime);
            }
            if (data.expiredTimeSpecified)
            {
                ExpireTime = long.Parse(data.expiredTime);
            }
        }
    }
}
