using UnityEngine;

/// <summary>
/// Arrow button for one player slot. A press shrinks it. A release restores its scale, selects slot
/// playerNum, moves that slot's character sprite by number through MainManager, and plays sound 0.
/// </summary>
public class NextChangePlayerCount : MonoBehaviour
{
    public int number;
    public int playerNum;
    void OnMouseDown()
    {
        transform.localScale = new Vector3(.9f, .9f, 1f); 
    }
    void OnMouseUp()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        // The slot is selected first so that PlayerChangeIndex starts from this slot's current
        // sprite and writes the result back into this slot.
        FindObjectOfType<MainManager>().SelectedPlayerIndex = playerNum;
        FindObjectOfType<MainManager>().PlayerChangeIndex += number;
        FindObjectOfType<SoundManager>().PlaySound(0);
    }
}
