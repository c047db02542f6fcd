/*
 * Base class for missions. Awake registers each mission in Missions.list under its GetInd key, and
 * Rot turns a transform, the boss by default, to face the player.
 */
using System.Collections;
using UnityEngine;

public abstract class Mission : MonoBehaviour
{
    public void Awake() => Missions.list[GetInd()] = this;

    public abstract int GetInd();

    public static void Rot(Transform _t = null)
    {
        if (_t == null)
            _t = Boss.t;

        _t.rotation = Quaternion.LookRotation(Player.t.position - _t.position);
    }

    public abstract IEnumerator StartMission();
}
