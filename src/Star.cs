using UnityEngine;

/// <summary>
/// Star spawned by PlayerInfo when a token finishes. It flies to a fixed point, adds one star
/// through GameManager.SetStar(1) and then destroys itself.
/// </summary>
public class Star : MonoBehaviour
{
    Vector3 _finalPos;
    void Start ()
    {
        AdmobMIRETRA_Interstitial._get();
        // Start also calls _get before fixing the target point.
        _finalPos = new Vector3(1.65f, 3.55f, 0f);
    }
	void LateUpdate ()
    {
        // Each frame covers a fraction 10*deltaTime of the remaining gap, so the star slows down
        // as it approaches.
        transform.position = Vector3.Lerp(transform.position, _finalPos, Time.deltaTime * 10);
        // The check is set at 3.54, just below the target y of 3.55, because the easing only
        // approaches the target and may not reach it exactly.
        if(transform.position.y >= 3.54f)
        {
            FindObjectOfType<GameManager>().SetStar(1);
            Destroy(gameObject);
        }
	}
}
