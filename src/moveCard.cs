using UnityEngine;

/// <summary>
/// Slides a card into place at battle start: allies rise from below, enemies drop from above.
/// </summary>
public class moveCard : MonoBehaviour
{
    //the speed of the cards when they 'spawn' at the start of a battle
    public float speed = 7f;
    //the current card, either an enemy or an ally
    public string cardType = "ally";
    //an easy check for when the cards have reached their positions
    public bool battleStart = true;
    //the y position the cards stop moving at
    public float ypos = 2f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        //ally movement
        if(this.transform.position.y < -1 * ypos && cardType == "ally" && battleStart)
        {

            transform.Translate(Vector2.up * speed * Time.deltaTime);
        }
       
        else if(this.transform.position.y > ypos && cardType == "enemy" && battleStart)
        {
            transform.Translate(Vector2.down * speed * Time.deltaTime);
        }
        else
        {
            // Once a card stops, battleStart stays false, so it never moves again even if pushed
            // back out of range.
            battleStart = false;        
        }
    }
}
