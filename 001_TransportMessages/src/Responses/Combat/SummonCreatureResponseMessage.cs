/*
 * Full description of a summoned creature. It covers identity and team, race, gender and bot flag,
 * current and maximum life, mana, stamina and expower, and a grid position. The seventeen-argument
 * constructor sets tags 1 through 17, all required. Tags 18 through 23 are optional extras the
 * sender assigns separately, and they are written only when non-null.
 */
using System;
using ProtoBuf;

namespace Transport.Messages.Responses.Combat
{
	[ProtoContract]
	public class SummonCreatureResponseMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public Int32 ElementId { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public Int32 Level { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public Int32 Team { get; set; }

		/// <summary>
		/// Written as a plain varint, so a negative id round-trips at a cost of ten bytes.
		/// </summary>
		[ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 UserId { get; set; }

		[ProtoMember(5, IsRequired = true)]
		public Int32 Gender { get; set; }

		[ProtoMember(6, IsRequired = true)]
		public Int32 Race { get; set; }

		[ProtoMember(7, IsRequired = true)]
		public Boolean Bot { get; set; }

		/// <summary>
		/// The current life is a plain varint too, so a value below zero such as -5 survives the
		/// round trip, again as ten bytes.
		/// </summary>
		[ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
		public Int32 CurrentLife { get; set; }

		[ProtoMember(9, IsRequired = true)]
		public Int32 MaxLife { get; set; }

		[ProtoMember(10, IsRequired = true)]
		public Int32 CurrentMana { get; set; }

		[ProtoMember(11, IsRequired = true)]
		public Int32 MaxMana { get; set; }

		[ProtoMember(12, IsRequired = true)]
		public Int32 CurrentStamina { get; set; }

		[ProtoMember(13, IsRequired = true)]
		public Int32 MaxStamina { get; set; }

		[ProtoMember(14, IsRequired = true)]
		public Int32 CurrentExpower { get; set; }

		[ProtoMember(15, IsRequired = true)]
		public Int32 MaxExpower { get; set; }

		[ProtoMember(16, IsRequired = true)]
		public Int32 X { get; set; }

		[ProtoMember(17, IsRequired = true)]
		public Int32 Y { get; set; }

		/// <summary>
		/// Login, Avatar and AssetBundle are reference types left null unless assigned. Null
		/// strings are not written, and a reader sees null.
		/// </summary>
		[ProtoMember(18, IsRequired = false)]
		public String Login { get; set; }

		[ProtoMember(19, IsRequired = false)]
		public String Avatar { get; set; }

		/// <summary>
		/// Fitment, Range and GoodEffect are nullable, so "not sent" stays distinct from false or
		/// zero on the receiving side.
		/// </summary>
		[ProtoMember(20, IsRequired = false)]
		public Boolean? Fitment { get; set; }

		[ProtoMember(21, IsRequired = false)]
		public int? Range { get; set; }

		[ProtoMember(22, IsRequired = false)]
		public bool? GoodEffect { get; set; }

		[ProtoMember(23, IsRequired = false)]
		public string AssetBundle { get; set; }

		public SummonCreatureResponseMessage() { }
		/// <summary>
		/// The argument order matches tags 1 through 17 exactly. Swapping two adjacent int
		/// arguments compiles silently but sends the wrong stats.
		/// </summary>
		public SummonCreatureResponseMessage(Int32 elementId, Int32 level, Int32 team, Int32 userId, Int32 gender, Int32 race, Boolean bot, Int32 currentLife, Int32 maxLife, Int32 currentMana, Int32 maxMana, Int32 currentStamina, Int32 maxStamina, Int32 currentExpower, Int32 maxExpower, Int32 x, Int32 y)
		{
			ElementId = elementId;
			Level = level;
			Team = team;
			UserId = userId;
			Gender = gender;
			Race = race;
			Bot = bot;
			CurrentLife = currentLife;
			MaxLife = maxLife;
			CurrentMana = currentMana;
			MaxMana = maxMana;
			CurrentStamina = currentStamina;
			MaxStamina = maxStamina;
			CurrentExpower = currentExpower;
			MaxExpower = maxExpower;
			X = x;
			Y = y;
		}
	}
}
