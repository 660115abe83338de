using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the lane and price for a stat shop button.
/// </summary>
public class shopButton : MonoBehaviour
{
    public int lane;
    public string buttonName = "";
    public int price =  10;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



}
