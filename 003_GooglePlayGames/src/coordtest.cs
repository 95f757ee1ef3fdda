/*
 * Logs getRoundRange's result for client coordinates (10, 10) with argument 1.
 */
using UnityEngine;

public class coordtest : MonoBehaviour
{
    public void Calculate()
    {
        Debug.Log(HexUtils.getRoundRange(OffsetCoord.createByClientCoords(10, 10), 1));
    }
}
