/*
 * Keeps two PlayerPrefs flags, useController and useKeyboard, always written as an opposite pair
 * so readers can tell which device was used last. Key-down events in OnGUI and mouse buttons at
 * the end of Update select the keyboard. The P1 stick and trigger axes and held joystick buttons 0
 * to 19 select the controller. The pair is rewritten on every frame that any of these inputs is
 * active.
 */
using UnityEngine;

public class DetectControlMethod : MonoBehaviour {

    /// <summary>
    /// OnGUI is called after Update and can run several times per frame, so a key-down in the same
    /// frame as a controller input leaves the keyboard flags set.
    /// </summary>
    void OnGUI()
    {
        if (Event.current.type == EventType.KeyDown)
        {

            PlayerPrefs.SetInt("useController", 0);
            PlayerPrefs.SetInt("useKeyboard", 1);

        }
    }

    void Update()
    {
        // Only positive deflection beyond 0.6 counts: a reading of 0.7 switches to the controller,
        // while 0.5 or -1 leaves the flags unchanged. Both axis names must exist in the Input
        // Manager, or GetAxisRaw throws.
        if (Input.GetAxisRaw("P1_Turn") > 0.6f || Input.GetAxisRaw("P1_Tilt") > 0.6f)
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);
        }

        // KeyCode.JoystickButtonN matches that button on any connected joystick, and GetKey stays
        // true while the button is held, so a held button rewrites the flags every frame.
        if (Input.GetKey(KeyCode.JoystickButton0) ) //A button
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);
        }

        if (Input.GetKey(KeyCode.JoystickButton1)) //B button
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton2))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton3))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton4))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton5))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton6))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton7))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton8))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton9))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton10))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton11))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton12))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton13))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton14))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton15))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton16))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton17))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton18))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }
        if (Input.GetKey(KeyCode.JoystickButton19))
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);

        }

        // The trigger axes use a lower threshold of 0.2, so a light press reading 0.3 already
        // counts as controller use.
        if (Input.GetAxisRaw("P1_Throttle") > 0.2f || Input.GetAxisRaw("P1_Reverse") > 0.2f)
        {

            PlayerPrefs.SetInt("useController", 1);
            PlayerPrefs.SetInt("useKeyboard", 0);


        }

        // This check runs last in Update, so a mouse button held in the same frame as a controller
        // input ends with the keyboard flags set.
        if (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)) //If any mouse button is pressed
        {

            PlayerPrefs.SetInt("useController", 0);
            PlayerPrefs.SetInt("useKeyboard", 1);

        }
    }
}
