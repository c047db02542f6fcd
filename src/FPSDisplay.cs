/*
 * Draws a frame-time and fps readout in the top-left corner. Each frame's delta is smoothed by a
 * 10% step toward the new value, so the numbers don't flicker.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime;
    int w, h;
    Rect rect;
    GUIStyle style = new GUIStyle();


    void Start()
    {
        w = Screen.width; h = Screen.height;

        style.alignment = TextAnchor.UpperLeft;
        // Font size and label height are 4% of the start-up screen height, using integer division:
        // 1080 pixels gives 43.
        style.fontSize = h * 4 / 100;
        style.normal.textColor = new Color(255, 255, 255, 1.0f);
        rect = new Rect(0, 0, w, h * 4 / 100);
    }

    void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        float fps = 1 / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", deltaTime * 1000f, fps);
        GUI.Label(rect, text, style);
    }
}
