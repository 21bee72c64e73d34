/*
 * Component holding only a public integer bossid, with no behaviour.
 */
using UnityEngine;

public class Boss_spawn : MonoBehaviour {
    public int bossid;
}
