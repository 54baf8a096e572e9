/*
 * Checks input each frame and quits the application once Escape goes down.
 */
using UnityEngine;

[System.Serializable]
public class AndroidQuit : MonoBehaviour
{
    public virtual void Update()
    {
        // Unity reports the Android back button as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}
