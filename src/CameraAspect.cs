/*
 * Unpauses time, forces a 10:16 camera aspect, keeps the screen awake.
 */
using UnityEngine;

public class CameraAspect : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1;
        Camera.main.aspect = 10f / 16f;


        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
}
