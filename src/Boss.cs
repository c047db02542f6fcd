using UnityEngine;

/// <summary>
/// Борис, который дает миссии
/// </summary>
public class Boss : MonoBehaviour
{
    /// <summary>
    /// Трансформ Бориса
    /// </summary>
    public static Transform t;

    /// <summary>
    /// Fills the static that missions and the dialog read from Start on, as Player does.
    /// </summary>
    void Awake()
    {
        // Находим трансформ
        t = transform;
    }
}
