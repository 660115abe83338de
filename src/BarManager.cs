/*
 * On the first Update only, places one Green copy per curStage of the manager's importStatic in a
 * row from x = -2.34, stepping 0.5, so curStage 3 gives -2.34, -1.84 and -1.34.
 */
using UnityEngine;

public class BarManager : MonoBehaviour
{
    public GameObject Green;
    public GameObject spriteImage;
    public GameObject manager;
    
    private bool loadup =  false;
    void Start()
    {
    }

    // Update is called once per frame
    void Update() {
      if(!loadup){
        int numofBars = manager.GetComponent<importStatic>().curStage;
        float barpos = -2.34F;
        for(int i = 0; i < numofBars; i++){
            spriteImage = Instantiate(Green, new Vector3(barpos,3.1F,-5f), Quaternion.identity);
            barpos+=0.5f;
        }
        loadup = true;
      }
    }
}
