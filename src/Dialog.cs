/*
 * Shows queued phrases one after another in the bottom text, 4 seconds each, with the main UI
 * hidden. Callers add phrases with AddPhrase, call StartDialog, then wait on the static ended
 * flag. That flag is raised for about 0.1 seconds after the last phrase, before the queue is
 * cleared and the UI returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dialog : MonoBehaviour
{
    public static Dialog self;
    public static bool ended;
    static List<string> phrases = new List<string>();
    WaitForSeconds wait = new WaitForSeconds(4);
    WaitForSeconds wait2 = new WaitForSeconds(0.1F);
    

    void Awake()
    {
        self = this;
    }

    public void StartDialog(Transform t = null)
    {
        Mission.Rot(t ? t : Boss.t);
        StartCoroutine(ShowDialog());
    }

    IEnumerator ShowDialog()
    {
        int i = 0;
        UI.Show(false);
        // One pass beyond the phrases raises ended; with three phrases the loop runs four times,
        // about 12.1 seconds in all.
        while (i < phrases.Count + 1)
        {
            if (i < phrases.Count) UI.bottomText.text = phrases[i];
            else
            {
                ended = true;
                UI.bottomText.text = string.Empty;
                MiniMap.RemoveMarker(Boss.t);
            }
            yield return i < phrases.Count ? wait : wait2;
            i++;
        }
        Ad.Show();
        UI.Show(true);
        phrases.Clear();
        ended = false;
    }

    public static void AddPhrase(string phrase)
    {
        phrases.Add(phrase);
    }
}
