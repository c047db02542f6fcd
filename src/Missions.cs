/*
 * Drives the mission chain. It loads the saved mission index and money, then starts the mission at
 * that index. On Complete it shows a result banner for 3 seconds, then advances, saves and starts
 * the next mission. Missions are reached only through the static list, which every Mission.Awake
 * fills before this Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Missions : MonoBehaviour
{
    public static Missions self;
    public static int currentMission;
    public static Dictionary<int, Mission> list = new Dictionary<int, Mission>();

    string completedText;
    WaitForSeconds wait = new WaitForSeconds(3);

    void Awake()
    {
        self = this;
        Load();
        completedText = Tools.t("Миссия выполнена", "Mission Passed");
    }

    void Start()
    {
        if (currentMission == 0)
            UI.bottomText.text = Tools.t("Встретьтесь с Борисом", "Meet Boris");

        NextMission(true);
        MiniMap.AddMarker(Boss.t);
    }

    void Load()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at mission 0 with
        // no money.
        currentMission = PlayerPrefs.GetInt("Mission");
        Player.money = PlayerPrefs.GetInt("Money");
    }

    void Save()
    {
        PlayerPrefs.SetInt("Mission", currentMission);
        PlayerPrefs.SetInt("Money", Player.money);
    }

    public void Complete(int money = 0)
    {
        StartCoroutine(MissionComplete(money));
        UI.bottomText.text = string.Empty;
        Player.AddMoney(money);
    }

    IEnumerator MissionComplete(int money)
    {
        // A zero reward, as Talk and TestDrive pass, shows the respect line instead of a sum; a
        // reward of 5000 shows "5000 RUB".
        UI.missionCompletedText.text = string.Format("{0}\n<color=white>{1}</color>", completedText, 
            money > 0 ? string.Format("{0} RUB", money) : Tools.t("УВАЖЕНИЕ +", "RESPECT +"));
        UI.missionCompletedText.enabled = true;
        yield return wait;
        UI.missionCompletedText.enabled = false;

        NextMission(false);
    }

    void NextMission(bool start = false)
    {
        if (!start)
        {
            currentMission++;
            Save();

            // Метрика
            AppMetrica.Instance.ReportEvent(string.Format("Пройдена {0} миссия", currentMission));
        }

        StartCoroutine(list[currentMission].StartMission());
    }
}
