using UnityEngine;

// The menu's choices, carried into the level scene through these statics.
public class MainMenu : MonoBehaviour {

    public static int currentcar;        // index into GManager.players
    public static int currentlevel = 1;  // levels are 1-based
    public static int currentcontrol;    // 0 no steering input, 1 steering wheel, 2 tilt
    public static int currenthandle;     // steering wheel size 0, 1 or 2
    public static bool issound = true;
    public static bool dummychecking;    // when true, finishing a level saves nothing
}
