/*
 * Holds six currency amounts. The three float amounts are stored raw but read back as exactly 0
 * when Mathf.Approximately judges them zero, while the three integer amounts are plain
 * auto-properties.
 */
using UnityEngine;

public class Cash : ICash
{
    private float _talls;
    private float _gold;
    private float _warrior;

    /// <summary>
    /// The argument order differs from the property order: artCrystals comes third and warrior
    /// fourth.
    /// </summary>
    public Cash(float talls, float gold, int artCrystals, float warrior, int relicts, int trophy)
    {
        _talls = talls;
        _gold = gold;
        _warrior = warrior;
        Relicts = relicts;
        Trophy = trophy;
        ArtCrystals = artCrystals;
    }

    public float Talls
    {
        // A stored value such as 1e-8 reads back as 0, while the field keeps its raw value.
        get { return Mathf.Approximately(_talls, 0) ? 0 : _talls; }
        set { _talls = value; }
    }

    public float Gold
    {
        get { return Mathf.Approximately(_gold, 0) ? 0 : _gold; }
        set { _gold = value; }
    }

    public float Warrior
    {
        get { return Mathf.Approximately(_warrior, 0) ? 0 : _warrior; }
        set { _warrior = value; }
    }

    public int Relicts { get; set; }

    public int Trophy { get; set; }

    public int ArtCrystals { get; set; }
}
