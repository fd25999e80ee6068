/*
 * Plays clips from au by index. PlaySound uses this object's AudioSource. PlaySounds also uses a
 * second source on audioPlayer, so two clips can sound together.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundManager : MonoBehaviour
{
    public GameObject audioPlayer;
    public AudioClip[] au;
    public void PlaySound(int num)
    {
        // Replacing the clip and calling Play restarts this source and stops whatever it was
        // playing. An index outside au throws IndexOutOfRangeException.
        GetComponent<AudioSource>().clip = au[num];
        GetComponent<AudioSource>().Play();
    }
    public void PlaySounds(int num, int num2)
    {
        GetComponent<AudioSource>().clip = au[num];
        GetComponent<AudioSource>().Play();
        // The second clip plays on audioPlayer, so it does not cut off the first.
        audioPlayer.GetComponent<AudioSource>().clip = au[num2];
        audioPlayer.GetComponent<AudioSource>().Play();
    }
}
