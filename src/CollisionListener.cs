/*
 * Forwards each collision on this object that has nonzero relative speed to the shared
 * CollisionManager, passing itself as the struck object.
 */
using UnityEngine;

public class CollisionListener : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (gameObject == null)
        {
            return;
        }
        if (collision.relativeVelocity.sqrMagnitude <= 0)
        {
            return;
        }
        CollisionManager.Instance.OnCollision(collision, gameObject);
    }
}
