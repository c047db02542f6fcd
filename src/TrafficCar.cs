/*
 * Drives an AI car along road point lists from Roads. Each physics step, it advances to the next
 * point once the current one is behind and picks a new road at the end of a list. It box-casts
 * ahead to brake for obstacles and sounds the horn when blocked. Finally it sends steering, gas
 * and brake to the car controller.
 */
using UnityEngine;

public class TrafficCar : MonoBehaviour
{
    public LayerMask raycastLayers;

    Transform t;
    RCC_CarControllerV3 rcc;
    AudioSource signal;

    Vector3[] roadPoints;
    Vector3 point;
    RaycastHit hit;
    Road currentRoad;

    int currentPoint, diff, castLength = 15;
    float accidentStart;
    Vector3 boxCastExtents;
    float halfZ;
    float gas, brake;


    void Start()
    {
        t = transform;
        rcc = GetComponent<RCC_CarControllerV3>();
        BoxCollider col = t.GetComponentInChildren<BoxCollider>();
        // The cast starts just inside the collider's front face, using a flat box as wide and tall
        // as the collider.
        halfZ = col.size.z / 2 - 0.1f;
        boxCastExtents = new Vector3(col.size.x / 2, col.size.y / 2, 0);
        signal = GetComponent<AudioSource>();

        rcc.AIController = true;
        // EnterExitManager saved the original cap in Awake and restores it when the player takes
        // this car.
        rcc.maxspeed = 35;
        SetRoadPoints();
    }

    void FixedUpdate()
    {
        gas = 1; brake = 0;
        diff = roadPoints.Length - currentPoint;
        if(Tools.IsBack(t, roadPoints[currentPoint], 5))
        {
            // At the last point diff is 1, so a new road is chosen instead of moving past the end
            // of the array.
            if (diff <= 1) SetRoadPoints();
            else currentPoint++;
        }

        if (Physics.BoxCast(t.position + t.forward * halfZ, boxCastExtents, t.forward, out hit,
            Quaternion.LookRotation(t.forward), castLength, raycastLayers))
        {
            // The first blocked frame stamps the time, and after 2 seconds blocked the horn
            // AudioSource turns on.
            if (accidentStart > 0)
            {
                if (!signal.enabled && Time.time - accidentStart > 2) signal.enabled = true;
            }
            else accidentStart = Time.time;

            
            // Other obstacles hold the car for 5 seconds, after which it drives on; a
            // Player-tagged hit keeps it braking.
            if (Time.time - accidentStart < 5 || hit.transform.CompareTag("Player"))
            {
                gas = 0;
                brake = 1;
            }

        }
        else
        {
            if (signal.enabled) signal.enabled = false;
            accidentStart = 0;
        }

        // Steering is the signed angle to the point in degrees, scaled by 0.05: a point 20 degrees
        // to the right gives 1.
        rcc.steerInput = GetAngle() * 0.05f;
        rcc.gasInput = gas;
        rcc.brakeInput = brake;
    }

    void SetRoadPoints()
    {
        currentRoad = Roads.GetClosest(t, currentRoad);
        roadPoints = currentRoad.GetPoints(t);
        currentPoint = 0;
    }

    float GetAngle()
    {
        point = t.InverseTransformPoint(roadPoints[currentPoint]);
        return Mathf.Atan2(point.x, point.z) * Mathf.Rad2Deg;
    }
}
