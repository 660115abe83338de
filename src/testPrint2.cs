using UnityEngine;

/// <summary>
/// Logs the first player card's name.
/// </summary>
public class testPrint2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Throws when the player deck is empty.
        Debug.Log(PlayerManager.playerDeck[0].cardName + " Name in Part 2");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
