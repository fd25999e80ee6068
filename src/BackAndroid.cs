/*
 * On Escape, resets the time scale so the next scene doesn't start paused, then loads
 * ParentLeveleName, or quits when it reads "Quit".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackAndroid : MonoBehaviour
{
    public string ParentLeveleName;

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 1;
            if (ParentLeveleName != "Quit")
            {
                SceneManager.LoadScene(ParentLeveleName);

            }
            else
                Application.Quit();


        }
    }
}
