using UnityEngine;

public class Tools : MonoBehaviour
{
    // Русский язык
    static readonly bool rusLang = Application.systemLanguage == SystemLanguage.Russian;

    /// <summary>
    /// Расстояние между объектами
    /// </summary>
    public static float getDist(Transform from, Transform to)
    {
        // Returns the squared distance, so compare it against squared ranges: < 9 means within 3
        // units.
        return (from.position - to.position).sqrMagnitude;
    }

    /// <summary>
    /// Расстояние между позициями
    /// </summary>
    public static float getDistPos(Vector3 from, Vector3 to)
    {
        return (from - to).sqrMagnitude;
    }

    /// <summary>
    /// Текст на русском или на английском
    /// </summary>
    public static string t(string rus, string eng)
    {
        return rusLang ? rus : eng;
    }

    /// <summary>
    /// Точка (point) находится позади объекта (Transform)
    /// </summary>
    public static bool IsBack(Transform t, Vector3 point, float range = 0)
    {
        // forward is unit length, so the dot is the signed distance along it. Range 0 splits at
        // the plane through t.
        return Vector3.Dot(t.forward, point - t.position) < range;
    }

    /// <summary>
    /// Перемешать случайно массив последовательных целых чисел
    /// </summary>
    public static int[] Shuffle(int length)
    {
        var num = new int[length];

        for (var a = 0; a < length; a++)
            num[a] = a;

        for (var a = 0; a < num.Length; a++)
        {
            int temp = num[a];
            // The int max is exclusive, so the swap picks from a to the end. Length 0 returns an
            // empty array.
            int randomIndex = Random.Range(a, num.Length);
            num[a] = num[randomIndex];
            num[randomIndex] = temp;
        }

        return num;
    }

    /// <summary>
    /// Шанс в процентах
    /// </summary>
    public static bool Chance(int percents)
    {
        // Random.value lies in 0..1 inclusive, so 100 is always true and a negative value never
        // is.
        return Random.value <= percents / 100f;
    }
}
