/*
 * Mission at index 9. It plays one dialog when the player reaches the boss and never calls
 * Complete, so the chain does not advance from here.
 */
using System.Collections;

public class NoMissions : Mission
{
    public override int GetInd() => 9;

    public override IEnumerator StartMission()
    {
        yield return new UnityEngine.WaitUntil(() => Player.human.car == null && Tools.getDist(Player.t, Boss.t) < 9);

        Dialog.AddPhrase(Tools.t("Для тебя пока нет поручений. Приходи позже",
            "I have no missions for you now. Come back later"));

        Dialog.self.StartDialog();
    }
}
