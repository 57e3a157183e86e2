/*
 * Raises one of three platform flags in Start, but only for the standalone Windows, macOS and
 * Linux players; in the editor every flag keeps its serialized value.
 */
using UnityEngine;

public class DetectTypeOfController : MonoBehaviour {

    public bool platformWindows;
    public bool platformOSX;
    public bool platformLinux;

    /// <summary>
    /// Because this runs in Start, scripts that read the flags in their own Start may see them
    /// before they are set.
    /// </summary>
    void Start()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            platformWindows = true;
            platformOSX = false;
            platformLinux = false;

            Debug.Log("The Game is on Windows");
        }

        if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            platformWindows = false;
            platformOSX = true;
            platformLinux = false;

            Debug.Log("The Game is on OSX");
        }

        if (Application.platform == RuntimePlatform.LinuxPlayer)
        {
            platformWindows = false;
            platformOSX = false;
            platformLinux = true;

            Debug.Log("The Game is on Linux"); 
        }
    }
}
