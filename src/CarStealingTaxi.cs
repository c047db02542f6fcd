/*
 * Follows the same flow as CarStealing but targets Talk.taxi. After a two-phrase dialog near
 * Boss.t, it shows the taxi, hides TakeShare.taxist and tracks the entered car by the literal name
 * "Taxi". It completes with 10000 within 100 units of Boss.t. Unlike CarStealing, the first wait
 * doesn't require the player to be on foot.
 */
using System.Collections;

public class CarStealingTaxi : Mission
{
    public override int GetInd()
    {
        return 5;
    }

    public override IEnumerator StartMission()
    {
        yield return new UnityEngine.WaitUntil(() => Tools.getDist(Player.t, Boss.t) < 9);
        Dialog.AddPhrase(Tools.t("Парень сделал плохой выбор", "The taxi driver made a bad choice"));
        Dialog.AddPhrase(Tools.t("Угони его машину", "Steal his car"));
        Dialog.self.StartDialog();

        yield return new UnityEngine.WaitUntil(() => Dialog.ended);
        Talk.taxi.SetActive(true);
        TakeShare.taxist.gameObject.SetActive(false);
        UI.ShowMarker(Talk.taxi.transform);
        MiniMap.AddMarker(Talk.taxi.transform, UnityEngine.Color.yellow);
        UI.bottomText.text = Tools.t("Угоните машину таксиста", "Steal the taxi driver's car");

        // CarHasName compares the entered car's object name with the literal, so the mission
        // advances only when that car is named "Taxi".
        yield return new UnityEngine.WaitUntil(() => Player.human.CarHasName("Taxi"));
        UI.ShowMarker(null);
        MiniMap.RemoveMarker(Talk.taxi.transform);
        MiniMap.AddMarker(Boss.t);
        UI.bottomText.text = Tools.t("Пригоните машину Борису", "Back to Boris");
        
        yield return new UnityEngine.WaitUntil(() => Player.human.CarHasName("Taxi") && Tools.getDist(Player.t, Boss.t) < 100);
        Missions.self.Complete(10000);
    }
}
