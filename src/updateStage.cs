using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current stage number.
/// </summary>
public class updateStage : MonoBehaviour
{
    public GameObject text;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //goes through the stages
        text.GetComponent<Text>().text = PlayerManager.stage.ToString();
    }
}
