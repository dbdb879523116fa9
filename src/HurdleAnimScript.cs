/*
 * Resets a hurdle's coin group, which is the hurdle's second child, by turning every coin's sprite
 * and collider back on. It then moves the whole group by a random amount, between -2 and 2.5 on X
 * and between -2 and 2 on Y.
 */
using UnityEngine;

public class HurdleAnimScript : MonoBehaviour {

    private float XRandOffst , YRandOffst;
    private float Xmin = -2f, Xmax = 2.5f , Ymin = -2f , Ymax = 2f;

    public void SpawnCoinsRandomly()
    {
        for (int i = 0; i < this.transform.GetChild(1).childCount; i++)
        {
            this.transform.GetChild(1).transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
            this.transform.GetChild(1).transform.GetChild(i).GetComponent<Collider2D>().enabled = true;
        }

        XRandOffst = Random.Range(Xmin, Xmax);
        YRandOffst = Random.Range(Ymin, Ymax);

        // The offset is added to the group's current position, so repeated calls drift from
        // wherever the last call left it. Z is forced to 0.
        this.transform.GetChild(1).transform.localPosition = new Vector3(this.transform.GetChild(1).transform.localPosition.x + XRandOffst , this.transform.GetChild(1).transform.localPosition.y + YRandOffst , 0);
    }
}
