/*
 * At Awake, sets OSUsed to a platform suffix and raises exactly one of three flags, treating the
 * editor and the standalone player of Windows, macOS and Linux alike. On any other platform OSUsed
 * stays null and the flags keep their serialized values.
 */
using UnityEngine;

public class DetectOS : MonoBehaviour {

    public bool platformWindows;
    public bool platformOSX;
    public bool platformLinux;

    public string OSUsed;

    /// <summary>
    /// Awake runs before Start, so other scripts can read these fields from their own Start.
    /// </summary>
    void Awake()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            OSUsed = "_Windows";
            platformWindows = true;
            platformOSX = false;
            platformLinux = false;

            Debug.Log("The Game is on Windows"); 

        }

        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
            OSUsed = "_OSX";
            platformWindows = false;
            platformOSX = true;
            platformLinux = false;

            Debug.Log("The Game is on OSX");

        }

        if (Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.LinuxEditor)
        {
            OSUsed = "_Linux";
            platformWindows = false;
            platformOSX = false;
            platformLinux = true;

            Debug.Log("The Game is on Linux");

        }
    }
}
