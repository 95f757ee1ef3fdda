/*
 * An item record for a chest, made once: its id, the count shown on its label, and the 3D prefab
 * to create.
 */
using UnityEngine;

public class ChestThingData
{
	public int Id { get; private set; }

	public int Count { get; private set; }

	public GameObject Thing3DGameObject { get; private set; }

	public ChestThingData(int id, int count, GameObject thing3DGameObject)
	{
		Thing3DGameObject = thing3DGameObject;
		Count = count;
		Id = id;
	}
}
