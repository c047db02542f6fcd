/*
 * Runs the courier mission as one coroutine. The player meets the boss on foot, hears a dialog,
 * collects money from a dealer who stays hidden until then, and returns to the boss. Each stage
 * waits on a polled condition, so the steps run strictly in order.
 */
using System.Collections;
using UnityEngine;

public class Courier : Mission
{
    Transform dealer;
    bool started;

    public override int GetInd() => 0;

    void Start()
    {
        dealer = GameObject.Find("Dealer").transform;
        dealer.gameObject.SetActive(false);
    }

    public override IEnumerator StartMission()
    {
        // getDist returns the squared distance, so < 9 means within 3 units, and the player must
        // also be out of a car.
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Есть для тебя поручение. Нужно забрать деньги у одного барыги",
            "There are deal for you. I need to take the money from one dealer"));

        Dialog.AddPhrase(Tools.t("Если справишься, пойдешь на дело посерьезнее",
            "If you do, i'll give you more serious business"));

        Dialog.self.StartDialog();

        yield return new WaitUntil(() => Dialog.ended);

        dealer.gameObject.SetActive(true);

        MiniMap.AddMarker(dealer, Color.yellow);

        UI.bottomText.text = Tools.t("Заберите деньги у барыги", "Take the money from the drug dealer");

        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, dealer) < 9);

        Dialog.AddPhrase(Tools.t("Ты от Бориса?", "Are you from Boris?"));
        Dialog.AddPhrase(Tools.t("Да", "Yes"));
        Dialog.AddPhrase(Tools.t("Держи, здесь все", "Here you are, that's all"));

        Dialog.self.StartDialog(dealer);

        yield return new WaitUntil(() => Dialog.ended);

        MiniMap.RemoveMarker(dealer);
        MiniMap.AddMarker(Boss.t);

        // These 10000 are taken back on return, so the player's net gain is only the 1000 passed
        // to Complete.
        Player.AddMoney(10000);

        UI.bottomText.text = Tools.t("Отнести деньги Борису", "Back to Boris");

        // < 49 allows a wider radius of 7 units than the 3 needed to start the mission.
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 49);

        dealer.gameObject.SetActive(false);
        Player.AddMoney(-10000);

        Missions.self.Complete(1000);
    }
}
