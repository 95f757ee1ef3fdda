using UnityEngine;

/// <summary>
/// Константы для математических вычислений
/// </summary>
public class MathConsts
{
	/// <summary>
	/// Корень из трех
	/// </summary>
	public static float Sqrt3 = Mathf.Sqrt(3);
	
	/// <summary>
	/// Размер гекса
	/// </summary>
	public static float HEX_SIZE = 0.8F;

	/// <summary>
	/// Координата X центра гекса, нужно для вычисления координат.
	/// </summary>
	public static float HEX_CENTER = 0;
}
