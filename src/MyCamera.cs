using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Скрипт камеры
/// </summary>
public class MyCamera : MonoBehaviour
{
    /// <summary>
    /// Transform цели
    /// </summary>
    public static Transform target;

    /// <summary>
    /// Трансформ камеры
    /// </summary>
    static Transform t;

    /// <summary>
    /// Для предотваращения попадания камеры в объекты
    /// </summary>
    static ProtectCameraFromWallClip protect;

    /// <summary>
    /// Горизонтальный поворот камеры
    /// </summary>
    float x;

    /// <summary>
    /// Sets the static t and protect that SetTarget uses, so it must run before any SetTarget call.
    /// 8 is the same distance SetTarget gives targets not tagged EnterExit.
    /// </summary>
    void Awake()
    {
        // Получаем трансформ камеры
        t = transform;

        // Получаем компонент защиты камеры от стен
        protect = t.GetComponent<ProtectCameraFromWallClip>();

        // Устанавливаем дальность камеры по умолчанию
        protect.m_OriginalDist = 8;
    }

    void Start()
    {
        // Player.t is assigned in Player.Awake, which has run before any Start.
        SetTarget(Player.t);
    }

    /// <summary>
    /// Выполняем после всех обновлений
    /// </summary>
    void LateUpdate()
    {
        // Пока не будет цели, то ничего не делаем
        if (!target) return;

        // Устанавливаем камере позицию цели
        t.position = target.position;

        // Если игрок находится в машине, то поворачиваем камеру по машине
        // В любом другом случае поворачиваем вводом игрока
        if (Player.human.car != null)
            HandleCarRotation();
        else
            HandleHumanRotation();
    }

    /// <summary>
    /// Вращение персонажа камерой
    /// </summary>
    void HandleHumanRotation()
    {
        // Поворачиваем камеру используя клавиши A и D, а также джойстик
        x += CrossPlatformInputManager.GetAxis("Horizontal");

        // Устанавливаем камере поворот
        t.rotation = Quaternion.Euler(0, x, 0);
    }

    /// <summary>
    /// Вращение машины камерой
    /// </summary>
    void HandleCarRotation()
    {
        // Устанавливаем камере поворот по машине, которую мы водим
        t.rotation = Quaternion.Euler(0, target.rotation.eulerAngles.y, 0);
    }

    /// <summary>
    /// Установка цели
    /// </summary>
    public static void SetTarget(Transform t)
    {
        // Устанавливаем цель
        target = t;

        // Получим компонент с позицией камерой
        Transform camPos = t.Find("CamPos");

        // Расстояние камеры, если это EnterExit, то либо по кампосу либо по умолчанию 13, иначе 8
        protect.m_OriginalDist = t.CompareTag("EnterExit") ? (camPos != null ? Mathf.Abs(camPos.localPosition.z) : 13) : 8;
    }
}
