using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{

    // Play his music when we are on the start menu
    private void Start()
    {
        // The sound names used in this file ("TitleScreen", "Ida", "Volta") must match names
        // registered in AudioManager.
        FindObjectOfType<AudioManager>().Play("TitleScreen");
    }

    //Play the "Ida" swoosh sound
    public void PlayIda()
    {
        FindObjectOfType<AudioManager>().Play("Ida");
    }

    //Play the "Volta" swoosh sound
    public void PlayVolta()
    {
        FindObjectOfType<AudioManager>().Play("Volta");
    }


    //Button that allows you to go to the easy level
    public void playEasy()
    {
        // Scene paths must match scenes included in the build settings, or the load fails.
        SceneManager.LoadScene("Scenes/Easy");
    }

    //Button that allows you to go to the medium level
    public void playMedium()
    {
        SceneManager.LoadScene("Scenes/Medium");
    }

    //Button that allows you to go to the hard level
    public void playHard()
    {
        SceneManager.LoadScene("Scenes/Hard");
    }

    //Quit
    public void quit()
    {
        Debug.Log("QUIT");
        Application.Quit();
    }
}
