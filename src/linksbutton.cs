using UnityEngine.SceneManagement;
using UnityEngine;

public class linksbutton : MonoBehaviour
{
    /// <summary>
    /// Opens the artist's profile in the system browser.
    /// </summary>
    public void sendTwitter()
    {
        Application.OpenURL("https://twitter.com/sample_artist");
    }

    /// <summary>
    /// Returns to the main menu scene.
    /// </summary>
    public void leaveDeck()
    {
        SceneManager.LoadScene("MainMenu");
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
