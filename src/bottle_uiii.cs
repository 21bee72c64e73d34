/*
 * Moves this object up 0.25 units per frame for 100 frames, then destroys it; touching an object
 * tagged slime destroys it sooner.
 */
using UnityEngine;

public class bottle_uiii : MonoBehaviour
{
    public int trg;
    private int lftm;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "slime")
            Destroy(this.gameObject);
    }

    private void Start()
    {
        lftm = 100;
    }

    private void Update()
    {
        if(lftm>=1)
        {
            transform.Translate(0, 0.25f, 0);
            lftm--;
        }

        if(lftm==0)
        {
            Destroy(this.gameObject);
        }
    }
}
