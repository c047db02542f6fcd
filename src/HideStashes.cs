/*
 * Runs a mission to hide stashes at a set of trigger points. After the boss dialog it shows the
 * hidden "HideStashes" group and marks each IconTrigger on the minimap. It also gives each trigger
 * a handler that spawns a stash where the player entered and counts it. The coroutine waits until
 * the count reaches the number of triggers, then sends the player back to the boss for the reward.
 */
using System.Collections;
using UnityEngine;

public class HideStashes : Mission
{
    public GameObject stashPrefab;

    Transform places;
    int cnt;
    int total;

    public override int GetInd() => 8;

    void Start()
    {
        places = GameObject.Find("HideStashes").transform;
        places.gameObject.SetActive(false);
    }

    public override IEnumerator StartMission()
    {
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Еще немного грязной работы для тебя", "A little more dirty work for you"));
        Dialog.AddPhrase(Tools.t("Нужно сделать закладки для барыг", "You need to hide some stashes for drug dealers"));

        Dialog.self.StartDialog();

        yield return new WaitUntil(() => Dialog.ended);

        places.gameObject.SetActive(true);
        // The triggers are collected only after the parent is activated, because
        // GetComponentsInChildren skips inactive objects by default.
        IconTrigger[] triggers = places.GetComponentsInChildren<IconTrigger>();
        total = triggers.Length;

        SetText();

        for (int a = 0; a < total; a++)
        {
            MiniMap.AddMarker(triggers[a].transform, Color.yellow);
            // The handler receives the trigger's own transform, so each call removes the right
            // marker and places the stash at that point.
            triggers[a].onEnter += delegate (Transform t)
            {
                MiniMap.RemoveMarker(t);

                GameObject stash = Instantiate(stashPrefab);
                stash.transform.position = t.position;
                cnt++;
                SetText();
            };
        }

        UI.bottomText.text = Tools.t("Сделайте закладки", "Hide stashes");

        yield return new WaitWhile(() => cnt < total);

        MiniMap.AddMarker(Boss.t);

        UI.bottomText.text = Tools.t("Вернитесь к Борису", "Back to Boris");

        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 49);

        UI.topText.text = string.Empty;

        Missions.self.Complete(5000);
    }

    void SetText()
    {
        UI.topText.text = string.Format("{0}: {1}/{2}", Tools.t("Закладок", "Stashes"), cnt, total);
    }
}
