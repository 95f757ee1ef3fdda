/*
 * Callback carrying the selected integer id.
 */
using UnityEngine;


public delegate void IdSelected(int id);
