using UnityEngine;

/// <summary>
/// Holds the name, price and lane for one energy buff button.
/// </summary>
public class buffbutton : MonoBehaviour
{
    public string buttonName = "";
    public int price = 10;
    public bool active = true;
    public int lane = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
