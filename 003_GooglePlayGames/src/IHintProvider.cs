/*
 * Shows a hint of a given type for an id and subId at a world position.
 */
using UnityEngine;

public interface IHintProvider
{
	void ShowHint(EHintType hintType, int id, int subId, Vector3 position);
}
