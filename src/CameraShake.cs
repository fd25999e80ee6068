/*
 * Shakes the camera it sits on: for a short moment each frame puts it at a small random offset
 * around where it stood, then sets it back exactly there. A shake during a shake lasts longer.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public float duration = 0.3f;
    public float magnitude = 0.05f;
    Vector3 _origin;
    float _endTime;
    bool _shaking;

    public void Shake()
    {
        if (!_shaking)
            _origin = transform.position;
        _shaking = true;
        _endTime = Time.time + duration;
    }

    void Update()
    {
        if (!_shaking)
            return;
        if (Time.time < _endTime)
        {
            transform.position = new Vector3(_origin.x + Random.Range(-magnitude, magnitude),
                                             _origin.y + Random.Range(-magnitude, magnitude), _origin.z);
        }
        else
        {
            transform.position = _origin;
            _shaking = false;
        }
    }
}
