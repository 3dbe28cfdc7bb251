/*
 * Holds inspector help text and a lock flag that the Unlock editing menu entry clears.
 */
using UnityEngine;

public class CFX_InspectorHelp: MonoBehaviour
{
    public bool Locked;

    public string Title;
    public string HelpText;
    public int MsgType;

    [ContextMenu("Unlock editing")]
    void Unlock()
    {
        Locked = false;
    }
}
