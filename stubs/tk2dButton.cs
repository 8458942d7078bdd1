// Stand-in for 2D Toolkit's tk2dButton (not 2D Toolkit itself): a press and a release on its
// object, both while it is enabled, send messageName with itemNumber to targetObject.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";
    public int itemNumber;
    bool pressed;

    void OnMouseDown() { pressed = true; }

    void OnMouseUp()
    {
        if (pressed && targetObject) targetObject.SendMessage(messageName, itemNumber);
        pressed = false;
    }
}
