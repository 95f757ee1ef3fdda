// Stand-in for the TrailArcRender weapon-trail script: keeps the settings the client gives it and draws nothing.
using UnityEngine;

public class TrailArcRender : MonoBehaviour
{
	public Color[] colors;
	public float[] widths;
	public float lifetime;
	public int segmentsPerPoint;
	public float pointDistance;
	public Material material;
	public Camera Camera;
	public bool emit = true;
}
