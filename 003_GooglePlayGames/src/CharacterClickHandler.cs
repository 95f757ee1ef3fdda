/*
 * Delegate type for a click on a character GameObject.
 */
using UnityEngine;

public delegate void CharacterClick(GameObject characterGameObject);
