/*
 * Collects every car controller at Awake into a shared static list. Every half second it shows a
 * single enter/exit button when the player is in a car or near a usable one. The poll stores that
 * nearby car in currentCar, which DoEnter, DoExit and Human.EnterCar then act on. Missions use the
 * name lookups to fetch, flag or destroy entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EnterExitManager : MonoBehaviour
{
    public static EnterExitCar currentCar; //машина, в которую можно зайти/из которой можно выйти в данный момент
    static List<EnterExitCar> cars = new List<EnterExitCar>();
    GameObject enter;
    Transform carsPool, spawnPoints;


    void Awake()
    {
        RCC_CarControllerV3[] _cars = FindObjectsOfType<RCC_CarControllerV3>();
        for (int i = 0; i < _cars.Length; i++)
            cars.Add(new EnterExitCar(_cars[i]));

        enter = GameObject.Find("EnterExitCar");
        enter.SetActive(false);
    }

    void Start()
    {
        // One button serves both actions, and the player's car state at click time decides which.
        enter.GetComponent<Button>().onClick.AddListener(() =>
        {
            if (Player.human.car != null) DoExit();
            else DoEnter();
        });
        StartCoroutine(Upd());
    }

    void DoEnter()
    {
        UI.SetControls(false);
        UI.carControls.SetActive(true);

        Player.human.EnterCar();
        MyCamera.SetTarget(currentCar.t);
        MiniMap.player = currentCar.t;
        currentCar.rcc.enabled = true;
        currentCar.rcc.engineRunning = true;
        currentCar.rcc.canControl = true;

        // Traffic cars pass from AI to the player. The TrafficCar script stops, the AI flag is
        // cleared, and the speed cap of 35 set in TrafficCar.Start goes back to the value saved in
        // Awake. The AudioSource used as its horn is silenced.
        if (currentCar.trafficCar)
        {
            currentCar.trafficCar.enabled = false;
            currentCar.rcc.AIController = false;
            currentCar.rcc.maxspeed = currentCar.orgMaxSpeed;
            currentCar.t.GetComponent<AudioSource>().enabled = false;
        }
    }

    static void DoExit()
    {
        Player.human.LeaveCar();
        currentCar.rcc.canControl = false;
    }

    //по названию объекта
    public static EnterExitCar GetByName(string name)
    {
        return cars.Find(el => el.t.name == name);
    }

    //отключить машину с таким-то названием
    public static void SetByName(string name, bool v = false)
    {
        // Sets the flag to v, so the default false makes the car enterable again. An unknown name
        // gives index -1 and throws ArgumentOutOfRangeException.
        cars[cars.FindIndex(el => el.t.name == name)].disabled = v;
    }

    public static void DestroyByName(string name)
    {
        // The entry is removed before the object is destroyed, so the poll never reads a destroyed
        // car. An unknown name leaves car null and throws at car.go.
        EnterExitCar car = cars.Find(el => el.t.name == name);
        cars.Remove(car);
        Destroy(car.go);
    }

    IEnumerator Upd()
    {
        WaitForSeconds wait = new WaitForSeconds(0.5f);
        while(true)
        {
            // Because of ||, currentCar is reassigned only while the player is on foot; while
            // driving it keeps the entered car, which DoExit needs. A car qualifies when it isn't
            // disabled, its object is active and it is under 25 units away; the first match in
            // list order wins.
            if (enter.activeSelf) enter.SetActive(false);
            //если рядом есть активная и не отключенная машина
            if (Player.human.car != null || (currentCar = cars.Find(
                el => !el.disabled && el.go.activeSelf && Tools.getDist(Player.t, el.t) < 25)) != null)
            {
                //инициализировать возможность входа в машину
                enter.SetActive(true);
            }
            yield return wait;
        }
    }
}
