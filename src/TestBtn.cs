/*
 * Draws a 100x100 button labelled 开始, with its corner at screen centre; clicks are ignored.
 */
using UnityEngine;

public class TestBtn:MonoBehaviour
{
    void OnGUI()
    {
        GUI.Button(new Rect(Screen.width/2,Screen.height/2,100,100),"开始");
    }
}
