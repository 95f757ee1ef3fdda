/*
 * Describes one profession row. The selector button, profession id and group, and current and
 * maximum level are required, CurrentValue is an optional double, and LevelRanges is a list of
 * ThreeIntMessage entries. The constructor sets the five required integers; CurrentValue stays
 * null and LevelRanges stays empty until they are filled.
 */
using System.Collections.Generic;

using ProtoBuf;

using Transport.Messages.Common.List;

namespace Transport.Messages.Responses.User.Professions
{
    [ProtoContract]
    public class UserProfessionListResponseMessageItem
    {
        [ProtoMember(1, IsRequired = true)]
        public int SelectorButton { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public int ProfessionId { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public int ProfessionGroup { get; set; }
        [ProtoMember(4, IsRequired = true)]
        public int CurrentLevel { get; set; }
        [ProtoMember(5, IsRequired = true)]
        public int MaxLevel { get; set; }
        /// <summary>
        /// Nullable double, omitted from the wire while null.
        /// </summary>
        [ProtoMember(6, IsRequired = false)]
        public double? CurrentValue { get; set; }
        [ProtoMember(7)]
        public List<ThreeIntMessage> LevelRanges
        {
            get { return levelRanges; }
            set { levelRanges = value; }
        }
        /// <summary>
        /// Initialised empty, so an absent tag 7 yields an empty list.
        /// </summary>
        private List<ThreeIntMessage> levelRanges = new List<ThreeIntMessage>();

        public UserProfessionListResponseMessageItem()
        {
        }

        public UserProfessionListResponseMessageItem(int selectorButton, int professionId, int professionGroup, int currentLevel, int maxLevel)
        {
            SelectorButton = selectorButton;
            ProfessionId = professionId;
            ProfessionGroup = professionGroup;
            CurrentLevel = currentLevel;
            MaxLevel = maxLevel;
        }
    }
}
