// Stand-in for the car asset's controller. While AIController is on, each FixedUpdate it speeds up with
// gasInput, slows with brakeInput, never past maxspeed (km/h), turns with steerInput and moves the car.
// A car that the player drives is moved by the host.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed = 180;
    public bool engineRunning, canControl, AIController;
    public float steerInput, gasInput, brakeInput;

    // m/s
    float speed;

    void FixedUpdate()
    {
        if (!AIController) return;
        speed = Mathf.Clamp(speed + (gasInput * 5 - brakeInput * 10) * Time.deltaTime, 0, maxspeed / 3.6f);
        transform.Rotate(0, Mathf.Clamp(steerInput, -1, 1) * speed * 8 * Time.deltaTime, 0);
        transform.position += transform.forward * (speed * Time.deltaTime);
    }
}
