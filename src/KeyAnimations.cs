/*
 * After delayTime seconds, eases the object toward _dest each frame and then removes only this
 * component.
 */
using UnityEngine;

public class KeyAnimations : MonoBehaviour
{
    public float delayTime, animSpeed;
    float _time;
    public Vector3 _dest;
    void Start ()
    {
        // The start moment is fixed once in Start, so the delay counts from when the component
        // starts.
        _time = Time.time + delayTime;
	}
	void LateUpdate ()
    {
        if(_time < Time.time)
        {
            if(transform.position != _dest)
            {
                // Each frame moves a fraction deltaTime*animSpeed of the remaining distance. For
                // example, at 60 fps with animSpeed 6 that is 10% per frame, so the motion slows
                // as it nears the target.
                transform.position = Vector3.Lerp(transform.position, _dest, Time.deltaTime * animSpeed);
            }
            else
            {
                // Unity's Vector3 equality is approximate, so the eased motion ends up counting as
                // arrived. Destroying the component leaves the GameObject in place.
                Destroy(this);
            }
        }
	}
}
