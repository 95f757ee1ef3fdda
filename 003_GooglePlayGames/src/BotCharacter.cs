/*
 * Character variant for computer-controlled units. It reports IsBot, which makes the base class
 * skip idle animation and give walks a random start delay. It names itself after its race and
 * finds weapon objects by the child names weapon_l and weapon_r in its model. A FitmentAura, when
 * set, marks it as a fitment and carries a range, a good flag and a selection id.
 */
using UnityEngine;

public class BotCharacter : AbstractCharacter
{
    private GameObject _leftWeaponGameObject;
    private GameObject _rightWeaponGameObject;

    public BotCharacter(int userId, int team, EGender gender,
        int race, string assetBundlePath, int level)
        : base(userId, null, team, gender, race, assetBundlePath, level)
    {
        // The base constructor runs with a null login, so the container is named just container_;
        // Login is then set to the race name.
        Login = ResourceStrings.GetRaceName(race);
    }

    public override void SetCharacterGameObject(GameObject value)
    {
        base.SetCharacterGameObject(value);
        // Looked up after the base has attached the model; a child that is missing leaves the
        // field null.
        _leftWeaponGameObject = Unity3DHelper.FindInChild(value, "weapon_l");
        _rightWeaponGameObject = Unity3DHelper.FindInChild(value, "weapon_r");
    }

    public override bool IsBot
    {
        get { return true; }
    }

    public FitmentData FitmentAura { get; set; }

    public override GameObject[] LeftWeaponGameObject
    {
        // Each access builds a new one-element array, or returns null when the weapon child was
        // not found.
        get { return _leftWeaponGameObject != null ? new[] { _leftWeaponGameObject } : null; }
    }

    public override GameObject[] RightWeaponGameObject
    {
        get { return _rightWeaponGameObject != null ? new[] { _rightWeaponGameObject } : null; }
    }

    public override bool IsFitment()
    {
        return FitmentAura != null;
    }

    public class FitmentData
    {
        private readonly int _range;
        private readonly bool _good;

        public FitmentData(int range, bool good)
        {
            _range = range;
            _good = good;
        }

        public bool Good
        {
            get { return _good; }
        }

        public int Range
        {
            get { return _range; }
        }

        public int SelectionId { get; set; }
    }
}
