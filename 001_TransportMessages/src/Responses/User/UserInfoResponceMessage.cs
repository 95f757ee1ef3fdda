/*
 * User profile and display settings sent as one message: id, login, level, image, race, gender and
 * class, several interface flags, a VIP flag, clan membership and an optional
 * NeedAddLinkToAccounts flag. Fields 1 to 17 are required, and the seventeen-argument constructor
 * sets all of them. Field 18 is nullable and stays null unless assigned. The parameterless
 * constructor exists for the serializer.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class UserInfoResponceMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int UserId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string Login { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int Level { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public string Image { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public int RaceId { get; set; }

        /// <summary>
        /// The bool settings are required, so a false value is still written to the stream rather
        /// than dropped as a default.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public bool MoveByDoubleClick { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public bool PhaseAutoComplete { get; set; }

        [ProtoMember(8, IsRequired = true)]
        public bool ShowClanMsg { get; set; }
        
        [ProtoMember(9, IsRequired = true)]
        public bool ShowCommonMsg { get; set; }
        
        [ProtoMember(10, IsRequired = true)]
        public bool ShowHint { get; set; }
        
        [ProtoMember(11, IsRequired = true)]
        public bool ShowInfoMsg { get; set; }
        
        [ProtoMember(12, IsRequired = true)]
        public bool ShowPrivateMsg { get; set; }
        
        [ProtoMember(13, IsRequired = true)]
        public bool ShowSysMsg { get; set; }
        
        [ProtoMember(14, IsRequired = true)]
        public bool Vip { get; set; }
                
        [ProtoMember(15, IsRequired = true)]
        public int Gender { get; set; }  
        
        [ProtoMember(16, IsRequired = true)]
        public int ClassId { get; set; }

        [ProtoMember(17, IsRequired = true)]
        public bool InClan { get; set; }

        /// <summary>
        /// The constructor leaves this null, so the field is absent unless set, and a receiver can
        /// tell "absent" from false.
        /// </summary>
        [ProtoMember(18, IsRequired = false)]
        public bool? NeedAddLinkToAccounts { get; set; }

        public UserInfoResponceMessage() { }

        /// <summary>
        /// Arguments are in field-number order from 1 to 17, so adding a required member means a
        /// new parameter and a change for every caller.
        /// </summary>
        public UserInfoResponceMessage(
            int userId, string login, int level, string image, int raceId, 
            bool moveByDoubleClick, bool phaseAutoComplete, 
            bool showClanMsg, bool showCommonMsg, bool showHint, bool showInfoMsg, bool showPrivateMsg, bool showSysMsg, 
            bool vip, int gender, int classId, bool inClan)
        {
            UserId = userId;
            Login = login;
            Level = level;
            Image = image;
            RaceId = raceId;
            MoveByDoubleClick = moveByDoubleClick;
            PhaseAutoComplete = phaseAutoComplete;
            ShowClanMsg = showClanMsg;
            ShowCommonMsg = showCommonMsg;
            ShowHint = showHint;
            ShowInfoMsg = showInfoMsg;
            ShowPrivateMsg = showPrivateMsg;
            ShowSysMsg = showSysMsg;
            Vip = vip;
            Gender = gender;
            ClassId = classId;
            InClan = inClan;
        }
    }
}
