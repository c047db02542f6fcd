/*
 * Runs a stash hunt. After the boss dialog it shows the hidden "Stashes" group. Every 0.1 seconds
 * it checks for the player within 2 units of a stash, destroys each stash found and updates the
 * counter. When all are found it sends the player back to the boss.
 */
using System.Collections;
using UnityEngine;

public class Stashes : Mission
{
    bool started;
    GameObject stashesGO;
    Transform[] stashes;
    int stashesCnt;
    int currentStash = 1;

    public override int GetInd() => 3;

    void Start()
    {
        stashesGO = GameObject.Find("Stashes");
        // GetComponentsInChildren<Transform> includes the parent itself at index 0. That is why
        // the loop starts at 1, currentStash starts at 1 and the counter subtracts 1: with 4
        // stashes the array has 5 entries.
        stashes = stashesGO.GetComponentsInChildren<Transform>();
        stashesGO.SetActive(false);
    }

    public override IEnumerator StartMission()
    {
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Барыга спрятал в городе несколько заначек", "Drug dealer hid few stashes in the city"));
        Dialog.AddPhrase(Tools.t("Найди их и принеси мне как можно быстрее", "Find them and bring them to me as soon as possible"));

        Dialog.self.StartDialog();

        yield return new WaitUntil(() => Dialog.ended);

        stashesGO.SetActive(true);
        UI.bottomText.text = Tools.t("Найдите заначки", "Find stashes");

        SetStashesText();

        WaitForSeconds wait = new WaitForSeconds(0.1f);
        int j = 0;

        while (currentStash < stashes.Length)
        {
            for (int a = 1; a < stashes.Length; a++)
            {
                // A destroyed stash compares equal to null afterwards, which keeps a collected one
                // from being counted again.
                if (stashes[a] != null && Tools.getDist(Player.t, stashes[a]) < 4)
                {
                    MiniMap.RemoveMarker(stashes[a]);
                    Destroy(stashes[a].gameObject);
                    currentStash++;
                    SetStashesText();
                }

                // j is 0 only on the first pass, so each marker is added once.
                if (j == 0)
                    MiniMap.AddMarker(stashes[a], Color.yellow);
            }

            j++;
            yield return wait;
        }

        MiniMap.AddMarker(Boss.t);

        UI.bottomText.text = Tools.t("Вернитесь к Борису", "Back to Boris");

        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 49);

        UI.topText.text = string.Empty;

        Missions.self.Complete(5000);
    }

    void SetStashesText()
    {
        UI.topText.text = string.Format(Tools.t("Заначек найдено: {0}/{1}", "Stashes found: {0}/{1}"),
            (currentStash - 1), (stashes.Length - 1));
    }
}
