/*
 * Forwards each trigger-enter collider to the assigned onTriggerEnter callback, ignoring events
 * when unset.
 */
using UnityEngine;
using UnityEngine.Events;

public class ColliderTrigger : MonoBehaviour
{
    public UnityAction<Collider> onTriggerEnter;

    public void OnTriggerEnter(Collider c)
    {
        if (onTriggerEnter != null)
        {
            onTriggerEnter(c);
        }
    }
}
