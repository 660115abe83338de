using UnityEngine;

public class tipmanager : MonoBehaviour
{
    public GameObject Tips;
    public bool tipsactive = false;

    /// <summary>
    /// Shows or hides the tips panel. The tipsactive flag mirrors the panel's active state.
    /// </summary>
    public void tipSet()
    {
        if (tipsactive == false)
        {
            tipsactive = true;
            Tips.SetActive(true);
        }
        else
        {
            tipsactive = false;
            Tips.SetActive(false);
        }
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
