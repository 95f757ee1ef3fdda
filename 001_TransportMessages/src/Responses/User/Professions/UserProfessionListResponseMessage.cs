/*
 * Protobuf response holding the profession rows in field 1; the list starts empty, so a response
 * with no rows yields an empty list, not null.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Transport.Messages.Responses.User.Professions
{
    /// <summary>
    /// The character's professions, one row each.
    /// </summary>
    [ProtoContract]
    public class UserProfessionListResponseMessage
    {
        [ProtoMember(1)]
        public List<UserProfessionListResponseMessageItem> Items
        {
            get { return items; }
            set { items = value; }
        }
        private List<UserProfessionListResponseMessageItem> items = new List<UserProfessionListResponseMessageItem>();

        public UserProfessionListResponseMessage()
        {
        }
    }
}
