// Stand-in for Standard Assets' BlurOptimized image effect: keeps its settings, renders nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
		public float blurSize { get; set; }
		public Shader blurShader { get; set; }
	}
}
