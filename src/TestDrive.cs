/*
 * Tests the player's driving. After the boss dialog it shows the hidden checkpoint and points the
 * player to the boss's car, found by name. It waits until the player drives that car near the
 * checkpoint, then sends them back to the boss. Complete is called with no money, so the respect
 * banner appears.
 */
using System.Collections;
using UnityEngine;

public class TestDrive : Mission
{
    Transform car;
    Transform checkpoint;

    public override int GetInd() => 1;

    void Start()
    {
        // The checkpoint is found before it is hidden, because GameObject.Find cannot see inactive
        // objects.
        checkpoint = GameObject.Find("Checkpoint").transform;
        checkpoint.gameObject.SetActive(false);
    }

    public override IEnumerator StartMission()
    {
        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Посмотрим, как ты умеешь водить", "Let's see how you're able to drive"));
        Dialog.AddPhrase(Tools.t("Бери мою машину и прокатись вокруг города", "Take my car and drive around the city"));

        Dialog.self.StartDialog();
        yield return new WaitUntil(() => Dialog.ended);

        checkpoint.gameObject.SetActive(true);
        car = GameObject.Find("VAZ2107").transform;

        UI.ShowMarker(car);

        yield return new WaitUntil(() => Player.human.CarHasName(car.name));

        UI.ShowMarker();

        MiniMap.AddMarker(checkpoint, Color.yellow);
        UI.bottomText.text = Tools.t("Езжайте к чекпоинту", "Drive to the checkpoint");

        // The squared limit of 120 means about 11 units, and the player must still be in this car.
        yield return new WaitUntil(() => Player.human.CarHasName(car.name) && Tools.getDist(Player.t, checkpoint) <= 120);

        UI.bottomText.text = Tools.t("Вернитесь к Борису", "Back to Boris");
        MiniMap.RemoveMarker(checkpoint);
        MiniMap.AddMarker(Boss.t);

        yield return new WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 49);

        Missions.self.Complete();
    }
}
