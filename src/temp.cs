using UnityEngine.SceneManagement;
using UnityEngine;

public class temp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The music object is optional, so a missing tag is ignored.
        try
        {
            GameObject.FindGameObjectWithTag("Music").GetComponent<MusicClass>().PlayMusic();
        }
        catch { }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
