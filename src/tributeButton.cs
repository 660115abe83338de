using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Marks which lane an altar button targets.
/// </summary>
public class tributeButton : MonoBehaviour
{
    /// <summary>
    /// Lanes are 1-based and used as cardList and playerDeck indices minus one.
    /// </summary>
    public int lane = 1;

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
