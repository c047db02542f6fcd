/*
 * Sends the player to steal a traffic bus. After the dialog the bus is looked up by name and
 * marked on the minimap and on screen. The mission completes once the player drives it within 10
 * units of the boss.
 */
using System.Collections;
using UnityEngine;

public class StealBus : Mission
{
    public override int GetInd() => 6;

    public override IEnumerator StartMission()
    {
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Мне для одного дела нужен автобус", "I need a bus for some business"));
        Dialog.AddPhrase(Tools.t("Недалеко как раз ездит один", "There is one not far away"));
        Dialog.AddPhrase(Tools.t("Угони его", "Steal it"));

        Dialog.self.StartDialog();
        yield return new WaitUntil(() => Dialog.ended);

        UI.bottomText.text = Tools.t("Угоните автобус", "Steal the bus");

        // GameObject.Find returns only active objects, so the bus must be active in the scene at
        // this point.
        Transform bus = GameObject.Find("PAZ (Traffic)").transform;

        MiniMap.AddMarker(bus, Color.yellow);
        UI.ShowMarker(bus);

        yield return new WaitUntil(() => Player.human.CarHasName(bus.name));

        MiniMap.RemoveMarker(bus);
        MiniMap.AddMarker(Boss.t);
        UI.ShowMarker();

        UI.bottomText.text = Tools.t("Пригоните автобус Борису", "Back to Boris");

        yield return new WaitUntil(() => Player.human.CarHasName(bus.name) && Tools.getDist(Player.t, Boss.t) <= 100);

        Missions.self.Complete(10000);
    }
}
