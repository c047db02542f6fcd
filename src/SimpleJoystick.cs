using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Экранный джойстик, задает оси Horizontal и Vertical
/// </summary>
public class SimpleJoystick : MonoBehaviour
{
    /// <summary>
    /// Радиус джойстика в пикселях
    /// </summary>
    public float radius = 100;

    public void OnDrag(PointerEventData eventData)
    {
        // Смещение пальца от центра джойстика, не дальше края
        Vector2 v = (eventData.position - (Vector2)transform.position) / radius;
        if (v.magnitude > 1) v = v / v.magnitude;

        SetAxes(v.x, v.y);
    }

    /// <summary>
    /// Палец отпущен, джойстик в центре
    /// </summary>
    public void OnPointerUp(PointerEventData eventData) => SetAxes(0, 0);

    public void SetActive(bool v)
    {
        gameObject.SetActive(v);
    }

    void SetAxes(float horizontal, float vertical)
    {
        CrossPlatformInputManager.SetAxis("Horizontal", horizontal);
        CrossPlatformInputManager.SetAxis("Vertical", vertical);
    }
}
