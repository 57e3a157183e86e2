using UnityEngine;

public class HideCursor : MonoBehaviour {

	void Awake ()
    {
        // Hidden when this object wakes; nothing in this class shows it again.
        Cursor.visible = false;
	}
}
