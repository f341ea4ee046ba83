using UnityEngine;

// The game's menu script: only what the store reads.
public class MenuGUI_FT : MonoBehaviour
{
    public static MenuGUI_FT myScript;

    // The screen the menu shows, such as "store".
    public string IamIn;

    void Start()
    {
        myScript = this;
    }
}
