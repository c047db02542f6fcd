/*
 * On a trigger contact, calls onEnter with its own transform, then destroys its object.
 */
using UnityEngine;

public class IconTrigger : MonoBehaviour
{
    public delegate void Enter(Transform t);
    [HideInInspector]
    public Enter onEnter;

    void OnTriggerEnter()
    {
        if (onEnter != null)
            onEnter(transform);

        Destroy(gameObject);
    }
}
