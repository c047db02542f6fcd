using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Миникарта в углу экрана
/// </summary>
public class MiniMap : MonoBehaviour
{
    /// <summary>
    /// Центр карты: игрок или машина, которую он водит
    /// </summary>
    public static Transform player;

    static MiniMap self;

    /// <summary>
    /// Метки на карте и их цвета
    /// </summary>
    static Dictionary<Transform, Color> markers = new Dictionary<Transform, Color>();

    /// <summary>
    /// Сколько метров от центра до края карты
    /// </summary>
    const float range = 100;

    Rect rect;
    float scale;
    int fontSize;

    void Awake()
    {
        self = this;
    }

    void Start()
    {
        // Player.t is assigned in Player.Awake, which has run before any Start.
        player = Player.t;

        // Квадрат в правом верхнем углу экрана
        int size = Screen.height / 4;
        rect = new Rect(Screen.width - size, 0, size, size);
        scale = size / 2 / range;
        fontSize = Screen.height * 3 / 100;
    }

    /// <summary>
    /// Метка Бориса, красная
    /// </summary>
    public static void AddMarker(Transform t) => AddMarker(t, Color.red);

    public static void AddMarker(Transform t, Color color) => markers[t] = color;

    public static void RemoveMarker(Transform t) => markers.Remove(t);

    /// <summary>
    /// Скрыть или показать карту с метками
    /// </summary>
    public static void Show(bool v) => self.enabled = v;

    void OnGUI()
    {
        foreach (KeyValuePair<Transform, Color> marker in markers)
        {
            // Смещение цели от центра карты
            Vector3 offset = marker.Key.position - player.position;
            Vector2 p = new Vector2(offset.x, offset.z);

            // Дальняя цель остается на краю карты
            if (p.magnitude > range) p = p * (range / p.magnitude);

            GUIStyle style = new GUIStyle();
            style.alignment = TextAnchor.MiddleCenter;
            style.fontSize = fontSize;
            style.normal.textColor = marker.Value;
            GUI.Label(new Rect(rect.x + rect.width / 2 + p.x * scale - 50, rect.y + rect.height / 2 - p.y * scale - 10, 100, 20),
                marker.Key.name, style);
        }
    }
}
