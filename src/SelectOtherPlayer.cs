using UnityEngine;

/// <summary>
/// Cycles one slot's background sprite through MainManager._playersBackTemp on each release and
/// plays sound 4.
/// </summary>
public class SelectOtherPlayer : MonoBehaviour
{
    int i;
    void OnEnable()
    {
        // This object's name must be an integer slot index, or int.Parse throws a FormatException.
        // The cycle starts from the background whose index equals the slot.
        i = int.Parse(gameObject.name);
    }
    void OnMouseUp()
    {
        ++i;
        // Wraps to the first background after the last one.
        if (i >= FindObjectOfType<MainManager>()._playersBackTemp.Length) i = 0;
        FindObjectOfType<MainManager>()._playersBack[int.Parse(gameObject.name)].sprite = FindObjectOfType<MainManager>()._playersBackTemp[i];
        FindObjectOfType<SoundManager>().PlaySound(4);
    }
}
