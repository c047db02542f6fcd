/*
 * Caches HUD objects in static fields during Awake so other scripts can call static methods on
 * them without a reference, which assumes Awake has already run. Show hides or restores the HUD
 * and minimap, ShowMarker floats a marker over a target, and UpdateMoney shows Player.money.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI : MonoBehaviour
{
    public static Text bottomText, topText, missionCompletedText;
    public static SimpleJoystick joystick;
    public static GameObject carControls;

    static GameObject actionButtons, weapon, healthbar;

    static GameObject marker;
    static Transform markerT;
    static Text money;
    Transform t;
    void Awake()
    {
        Application.targetFrameRate = 60;
        t = transform;
        Transform texts = t.Find("Texts");
        // Relies on the Texts children being ordered bottom, top, then mission-completed.
        bottomText = texts.GetChild(0).GetComponent<Text>();
        topText = texts.GetChild(1).GetComponent<Text>();
        missionCompletedText = texts.GetChild(2).GetComponent<Text>();
        healthbar = t.Find("HealthBar").gameObject;
        joystick = t.Find("Joystick").GetComponent<SimpleJoystick>();
        weapon = t.Find("Weapon").gameObject;
        actionButtons = t.Find("ActionButtons").gameObject;
        marker = GameObject.Find("Marker");
        markerT = marker.transform;
        money = t.Find("Money").GetComponent<Text>();
        // GameObject.Find skips inactive objects, so CarControls is found and cached before it is
        // hidden.
        carControls = GameObject.Find("CarControls");
        carControls.SetActive(false);
    }

    void Start()
    {
        UpdateMoney();
    }

    public static void SetControls(bool v) => joystick.SetActive(v);

    public static void ShowMarker(Transform t = null)
    {
        if (t != null)
        {
            Renderer rend = t.GetComponentInChildren<Renderer>();
            // Sets the marker one bounds height plus 1.5 above the bounds center, so center y 2
            // and height 4 give y 7.5; parenting keeps it over the moving target.
            markerT.position = rend.bounds.center + Vector3.up * (rend.bounds.size.y + 1.5f);
            markerT.parent = t;
            marker.SetActive(true);
        }
        else
        {
            // Unparented so it stops following the previous target.
            markerT.parent = null;
            marker.SetActive(false);
        }
    }

    public static void UpdateMoney() => money.text = Player.money + " RUB";

    public static void Show(bool v = true)
    {
        healthbar.SetActive(v);
        weapon.SetActive(v);
        money.enabled = v;
        actionButtons.SetActive(v);
        MiniMap.Show(v);
        // Hiding sends the joystick a synthetic pointer-up before disabling it and hides car
        // controls; showing restores car controls only if the player's human has a car.
        if (!v)
        {
            joystick.OnPointerUp(new PointerEventData(EventSystem.current));
            carControls.SetActive(v);
        }
        else carControls.SetActive(Player.human.car != null);
        joystick.enabled = v;
    }
}
