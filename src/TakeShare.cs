/*
 * Collects the boss's share from each child of the "Taxists" object. The drivers stay hidden until
 * this mission, then all are marked on the minimap. Each one the player walks up to on foot plays
 * a short dialog and pays a fixed share. The collected money is taken back on return to the boss,
 * who then pays a 5000 reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TakeShare : Mission
{
    public static Transform taxist;

    int total;
    List<Transform> taxists = new List<Transform>();
    int cnt;
    int share = 5000;

    public override int GetInd() => 7;

    void Start()
    {
        Transform taxistsT = GameObject.Find("Taxists").transform;
        // The first driver is exposed statically for Talk, which shows and targets him before this
        // mission runs.
        taxist = taxistsT.GetChild(0);

        for (int a = 0; a < taxistsT.childCount; a++)
            taxists.Add(taxistsT.GetChild(a));

        ShowTaxists(false);
        // The total is set before the list shrinks as drivers pay, so it keeps the starting number
        // as the goal.
        total = taxists.Count;
    }

    public override IEnumerator StartMission()
    {
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Все таксисты в городе теперь работают на меня", "All taxi drivers in the city are now working for me"));
        Dialog.AddPhrase(Tools.t("Съезди забери у них мою долю", "Take my share from them"));

        Dialog.self.StartDialog();

        yield return new WaitUntil(() => Dialog.ended);

        ShowTaxists();
        WaitForSeconds wait = new WaitForSeconds(0.1f);

        SetTexts();

        // Polls every 0.1 seconds. < 4 on squared distance means within 2 units, and the wait for
        // each dialog pauses the scan until that dialog ends.
        while (cnt < total)
        {
            yield return wait;

            for (int a = 0; a < taxists.Count; a++)
            {
                if (Player.human.car == null && Tools.getDist(Player.t, taxists[a]) < 4)
                {
                    Dialog.AddPhrase(Tools.t("Чего тебе?", "What do you want?"));
                    Dialog.AddPhrase(Tools.t("Я от Бориса","I'm from Boris"));
                    Dialog.AddPhrase(Tools.t("Понял, вот деньги", "Ok, here's the money"));

                    Dialog.self.StartDialog(taxists[a]);

                    yield return new WaitUntil(() => Dialog.ended);

                    MiniMap.RemoveMarker(taxists[a]);
                    taxists.RemoveAt(a);
                    Player.AddMoney(share);
                    cnt++;

                    SetTexts();
                }
            }
        }

        MiniMap.AddMarker(Boss.t);

        UI.bottomText.text = Tools.t("Вернитесь к Борису", "Back to Boris");

        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 49);

        UI.topText.text = string.Empty;
        // Removes everything collected; with 5 drivers that is 25000, which leaves only the 5000
        // from Complete.
        Player.AddMoney(-(total * share));

        Missions.self.Complete(5000);
    }

    void ShowTaxists(bool v = true)
    {
        for (int a = 0; a < taxists.Count; a++)
        {
            taxists[a].gameObject.SetActive(v);

            if (v)
                MiniMap.AddMarker(taxists[a], Color.yellow);
        }
    }

    void SetTexts()
    {
        UI.bottomText.text = Tools.t("Заберите долю Бориса у таксистов", "Take Boris's share from the taxi drivers");
        // Shows money rather than a count: with 2 of 5 drivers paid it reads 10000/25000.
        UI.topText.text = string.Format("{0}: {1}/{2}", Tools.t("Собрано", "Сollected"), (cnt * share), (total * share));
    }
}
