/// <summary>
/// Kinds of claim, numbered 1 to 12; value 0 is unnamed.
/// </summary>
public enum EClaimType
{
    GlbalMap = 1,
    Duel = 2,
    Altar = 3,
    Dozen = 4,
    Chaotic = 5,
    Festival = 6,
    Spades = 7,
    Mercenary = 8,
    Team = 9,
    Tournament = 10,
    Witches = 11,
    Hashing = 12
}
