/*
 * Sends the player to talk with the taxi driver that TakeShare exposes. After the boss dialog the
 * driver is shown and marked, and a refusal dialog plays when the player comes within 3 units. The
 * player then returns to the boss. Complete is called with no money, so the respect banner
 * appears.
 */
using System.Collections;
using UnityEngine;

public class Talk : Mission
{
    public static GameObject taxi;

    public override int GetInd() => 4;

    void Start()
    {
        // The "Taxi" object is found before it is hidden, since GameObject.Find cannot see
        // inactive objects.
        taxi = GameObject.Find("Taxi");
        taxi.SetActive(false);
    }

    public override IEnumerator StartMission()
    {
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Тут, недалеко, живет один таксист", "Not far away live a taxi driver"));
        Dialog.AddPhrase(Tools.t("Я хочу, чтобы он работал на меня", "I want to make him work for me"));
        Dialog.AddPhrase(Tools.t("Поговори с ним", "Talk to him"));

        Dialog.self.StartDialog();

        yield return new WaitUntil(() => Dialog.ended);

        TakeShare.taxist.gameObject.SetActive(true);
        MiniMap.AddMarker(TakeShare.taxist, Color.yellow);

        UI.bottomText.text = Tools.t("Поговорите с таксистом", "Talk with a taxi driver");

        // Unlike the other waits, this one does not require the player to be out of a car.
        yield return new WaitUntil(() => Tools.getDist(Player.t, TakeShare.taxist) < 9);

        Dialog.AddPhrase(Tools.t("Я знаю зачем ты пришел", "I know why you came"));
        Dialog.AddPhrase(Tools.t("Я не буду работать на мафию", "I'm not going to work for the mafia"));
        Dialog.AddPhrase(Tools.t("Вали отсюда", "Fuck off"));

        Dialog.self.StartDialog(TakeShare.taxist);

        yield return new WaitUntil(() => Dialog.ended);

        MiniMap.RemoveMarker(TakeShare.taxist);
        MiniMap.AddMarker(Boss.t);

        UI.bottomText.text = Tools.t("Вернитесь к Борису", "Back to Boris");

        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 49);

        Missions.self.Complete();
    }
}
