/*
 * Factors SaveableRoad uses to extrapolate each point list's last point.
 */
using UnityEngine;

public class RoadProperties : MonoBehaviour
{
	public float points1LerpT = 3f;
	public float points2LerpT = 3f;
}
