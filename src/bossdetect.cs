using UnityEngine.SceneManagement;
using UnityEngine;

public class bossdetect : MonoBehaviour
{
    public GameObject[] buttons;
    // Start is called before the first frame update
    void Start()
    {
        // If there is no object tagged Music, the exception is swallowed and the scene loads
        // without music.
        try
        {
            GameObject.FindGameObjectWithTag("Music").GetComponent<MusicClass>().PlayMusic();
        }
        catch { }
        // At stage 10, hides the buttons listed in buttons.
        if (PlayerManager.stage == 10)
        {
            foreach(GameObject button in buttons)
            {
                button.SetActive(false);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
