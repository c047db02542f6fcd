/*
 * Holds one car's data for EnterExitManager: object, transform, controller, optional TrafficCar, a
 * disabled flag, and the controller's maximum speed at construction, kept for restoring.
 */
using UnityEngine;

public class EnterExitCar
{
    public GameObject go;
    public Transform t;
    public RCC_CarControllerV3 rcc;
    public TrafficCar trafficCar;
    public bool disabled;
    public float orgMaxSpeed;

    public EnterExitCar(RCC_CarControllerV3 rcc)
    {
        //инициализация всех нужных значений
        go = rcc.gameObject;
        t = go.transform;
        this.rcc = rcc;
        orgMaxSpeed = rcc.maxspeed;
        trafficCar = t.GetComponent<TrafficCar>();
    }
}
