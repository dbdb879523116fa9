/*
 * Calls hurdleManager.spawnHurdle when a "hurdle"-tagged collider enters, then calls
 * SpawnCoinsRandomly on that collider's grandparent.
 */
using UnityEngine;

public class BackCollider : MonoBehaviour
{
    public HurdleManager_RestlessBall hurdleManager;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.CompareTag("hurdle"))
        {
            hurdleManager.spawnHurdle();
            collision.transform.parent.transform.parent.gameObject.GetComponent<HurdleAnimScript>().SpawnCoinsRandomly();
        }
    }


}
