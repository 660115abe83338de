/*
 * Lets the player drag a card with the mouse while no battle is running, then snaps it into one of
 * three lanes on release and swaps lanes with an ally card already there. OnMouseDown stores the
 * cursor-to-card offset and sets isBeingHeld. While that flag is set, Update moves the card with
 * the cursor; otherwise Update keeps recording its resting position in curPos. OnMouseUp snaps the
 * card, finds an ally card in the target lane, sends it to curPos and exchanges their lanePos
 * values. Each handler first works through a BattleManager on enemyManager, and if anything in
 * that block throws, such as when no BattleManager is attached, it repeats the work through a
 * bossManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DragObject : MonoBehaviour
{
    float startPosX;
    float startPosY;
    bool isBeingHeld = false;
    public GameObject enemyManager;
    /// <summary>
    /// Resting position of this card, refreshed only while it is not held, so during a drag it
    /// still holds the pickup spot where a swapped card is sent.
    /// </summary>
    private Vector3 curPos;

    void Update()
    {
        if (isBeingHeld == true)
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);
            // Subtracting the offsets stored at grab time keeps the grabbed point under the cursor
            // instead of jumping the card's centre to it; z -6 draws the card in front while
            // dragging.
            gameObject.transform.localPosition = new Vector3(
                mousePos.x - startPosX,
                mousePos.y - startPosY, -6f);
        }
        else { curPos = gameObject.transform.position; }
    }
    private void OnMouseDown()
    {
        try
        {
            // A drag starts only on the left button and only while isBattling is false, so cards
            // cannot be rearranged mid-battle.
            if ((Input.GetMouseButtonDown(0) && !enemyManager.GetComponent<BattleManager>().isBattling))
            {
                Vector3 mousePos = Input.mousePosition;
                mousePos = Camera.main.ScreenToWorldPoint(mousePos);
                startPosX = mousePos.x - this.transform.localPosition.x;
                startPosY = mousePos.y - this.transform.localPosition.y;
                isBeingHeld = true;
            }
        }
        catch
        {
            // Same check as the try block, made against bossManager when the BattleManager path
            // threw.
            if ((Input.GetMouseButtonDown(0) && !enemyManager.GetComponent<bossManager>().isBattling))
            {
                Vector3 mousePos = Input.mousePosition;
                mousePos = Camera.main.ScreenToWorldPoint(mousePos);
                startPosX = mousePos.x - this.transform.localPosition.x;
                startPosY = mousePos.y - this.transform.localPosition.y;
                isBeingHeld = true;
            }
        }
    }
    private void OnMouseUp()
    {
        isBeingHeld = false;
        // Returns z to -1 after the drag's -6 before the lane snap below.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -1);
        // newLane holds the lane number 1–3. A release at x <= 0 gives lane 1 at x -1.5, x >= 3
        // gives lane 3 at 4.5, and anything between gives lane 2 at 1.5.
        var newLane = 0;
        if (gameObject.transform.position.x <= 0)
        {
            gameObject.transform.position = new Vector3(-1.5f, -1.988281f, -1);
            newLane = 1;
        }
        else if (gameObject.transform.position.x >= 3)
        {
            gameObject.transform.position = new Vector3(4.5f, -1.988281f, -1);
            newLane = 3;
        }
        else
        {
            gameObject.transform.position = new Vector3(1.5f, -1.988281f, -1);
            newLane = 2;
        }
        // The lane before any swap is kept here because lanePos is overwritten inside the swap,
        // and updateLaneBuff needs the previous value.
        int currentlane = gameObject.GetComponent<CardData>().lanePos;
        try
        {
            foreach (GameObject card in enemyManager.GetComponent<BattleManager>().prefab)
            {
                
                // The third test skips a card whose lane equals this card's own, so dropping back
                // into the same lane swaps nothing; break ends the search after the first match.
                if (card.GetComponent<CardData>().lanePos == newLane && card.GetComponent<CardData>().isAlly && card.GetComponent<CardData>().lanePos != gameObject.GetComponent<CardData>().lanePos)
                {
                    // The other card moves to this card's pickup spot and takes its old lane, this
                    // card takes newLane, and each updateLaneBuff call receives that card's
                    // previous lane.
                    card.transform.position = curPos;
                    int oldpos = card.GetComponent<CardData>().lanePos;
                    card.GetComponent<CardData>().lanePos = gameObject.GetComponent<CardData>().lanePos;
                    gameObject.GetComponent<CardData>().lanePos = newLane;
                    card.GetComponent<CardData>().updateLaneBuff(oldpos);
                    gameObject.GetComponent<CardData>().updateLaneBuff(currentlane);
                    break;
                }
            }
        }
        catch
        {
            // Same swap search run over bossManager.prefab.
            foreach (GameObject card in enemyManager.GetComponent<bossManager>().prefab)
            {
                if (card.GetComponent<CardData>().lanePos == newLane && card.GetComponent<CardData>().isAlly && card.GetComponent<CardData>().lanePos != gameObject.GetComponent<CardData>().lanePos)
                {
                    card.transform.position = curPos;
                    int oldpos = card.GetComponent<CardData>().lanePos;
                    card.GetComponent<CardData>().lanePos = gameObject.GetComponent<CardData>().lanePos;
                    gameObject.GetComponent<CardData>().lanePos = newLane;
                    card.GetComponent<CardData>().updateLaneBuff(oldpos);
                    gameObject.GetComponent<CardData>().updateLaneBuff(currentlane);
                    break;
                }
            }
        }
    }
    
}
