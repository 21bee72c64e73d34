/*
 * On start, logs the s field of the mainmenu component on this same object.
 */
using UnityEngine;

public class checkstop : MonoBehaviour {

    public int have;

    private void Start()
    {
        mainmenu moveScript = this.gameObject.GetComponent(typeof(mainmenu)) as mainmenu;
        Debug.Log(moveScript.s);
    }

    private void Update()
    {
        
    }
}
