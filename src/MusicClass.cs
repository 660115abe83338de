/*
 * Keeps one music player alive across scene loads; BattleManager stops it when a battle starts.
 */
using UnityEngine;

public class MusicClass : MonoBehaviour
{
    private AudioSource _audioSource;
    private GameObject[] other;
    private bool NotFirst = false;
    void Awake(){
        other = GameObject.FindGameObjectsWithTag("Music");
     

         foreach (GameObject music in other){
             // Build index -1 marks the DontDestroyOnLoad scene, so a Music object there means an
             // earlier copy survives and this one is destroyed.
             if(music.scene.buildIndex == -1)
             {
                 NotFirst = true;
             }
         }
     
     
     if(NotFirst == true)
     {
         Destroy(gameObject);
     }
     
        DontDestroyOnLoad(transform.gameObject);
    
    
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlayMusic()
    {
        if (_audioSource.isPlaying) return;
        _audioSource.Play();
    }

    public void StopMusic()
    {
        _audioSource.Stop();
    }
}
