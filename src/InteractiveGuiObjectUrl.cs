/*
 * On click, runs the base click and opens the address in urlAndroid.
 */
using UnityEngine;

public class InteractiveGuiObjectUrl : InteractiveGuiObject
{
    public string urlIos;
    public string urlAndroid;

    public override void OnMouseClick()
    {
        base.OnMouseClick();
        Application.OpenURL(urlAndroid);
    }
}
