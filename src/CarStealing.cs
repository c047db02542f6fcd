/*
 * Runs a mission as one coroutine. It waits for the player to be on foot within 9 units of Boss.t,
 * then plays three phrases through Dialog. It then reveals the car hidden in Start and marks it on
 * the screen and the mini-map. Once the player is inside that car, the marker moves to Boss.t. The
 * mission completes with 10000 when the player is still in the car within 100 units of Boss.t.
 */
using System.Collections;
using UnityEngine;

public class CarStealing : Mission
{
    Transform car;


    void Start()
    {
        // The car is found by name once and hidden, so EnterExitManager, which skips inactive
        // cars, won't offer it before the dialog ends.
        car = GameObject.Find("VAZ2110").transform;
        car.gameObject.SetActive(false);
    }

    public override int GetInd()
    {
        return 2;
    }

    public override IEnumerator StartMission()
    {
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);
        Dialog.AddPhrase(Tools.t("Я думаю, ты готов к серьезному делу. Мне нужна новая машина", "I think you're ready for serious business. I need a new car"));
        Dialog.AddPhrase(Tools.t("Недалеко во дворе стоит десятка, угони ее", "Not far in the yard there is a good car. Steal it"));
        Dialog.AddPhrase(Tools.t("В награду получишь мою семерку", "I'll give you my old car as a reward"));
        Dialog.self.StartDialog();

        // Dialog.ended is true only during the 0.1 second pause after the last phrase, and
        // WaitUntil checks it every frame.
        yield return new WaitUntil(() => Dialog.ended);
        car.gameObject.SetActive(true); 
        MiniMap.AddMarker(car, Color.yellow);
        UI.ShowMarker(car);
        UI.bottomText.text = Tools.t("Угоните десятку", "Steal the car");

        yield return new WaitUntil(() => Player.human.CarHasName(car.name));
        UI.ShowMarker(null);
        MiniMap.RemoveMarker(car);
        MiniMap.AddMarker(Boss.t);
        UI.bottomText.text = Tools.t("Пригоните машину Борису", "Back to Boris");

        // CarHasName is required again, so leaving the car near Boss.t doesn't finish the mission.
        yield return new WaitUntil(() => Player.human.CarHasName(car.name) && Tools.getDist(Player.t, Boss.t) <= 100);
        Missions.self.Complete(10000);
    }
}
