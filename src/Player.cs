using UnityEngine;

/// <summary>
/// Игрок
/// </summary>
public class Player : MonoBehaviour
{
    /// <summary>
    /// Трансформ игрока
    /// </summary>
    public static Transform t;

    /// <summary>
    /// Объект с человеком игрока
    /// </summary>
    public static Human human;

    /// <summary>
    /// Деньги
    /// </summary>
    public static int money;

    /// <summary>
    /// Fills the statics that missions and the camera read from Start on. A second Player's Awake
    /// would overwrite them.
    /// </summary>
    void Awake()
    {
        // Находим трансформ
        t = transform;

        // Находим компонент
        human = GetComponent<Human>();
    }

    /// <summary>
    /// Добавление денег
    /// </summary>
    public static void AddMoney(int _money)
    {
        // Добавляем деньги
        money += _money;

        // Обновляем интерфейс
        UI.UpdateMoney();
    }
}
