using System.Collections;
using UnityEngine;

/// <summary>
/// Вспомогательный класс для запуска корутин
/// </summary>
public class CoroutineHelper
{
    /// <summary>
    /// Запустить корутину
    /// </summary>
    /// <param name="routine">корутина</param>
    public static void StartCoroutine(IEnumerator routine)
    {
        // Coroutines run on the VisualPrefabsHolder instance and stop if that object is disabled
        // or destroyed.
        VisualPrefabsHolder.Instance.StartCoroutine(routine);
    }

    /// <summary>
    /// Деинициализировать механизм
    /// </summary>
    public static void Destroy()
    {}
}
