/*
 * Receives mouse-up events on this object but takes no action on them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buy : MonoBehaviour
{

    void OnMouseUp()
    {

    }
}
