/*
 * Toggles selection of one drop card on the loot screen by moving the allySquare marker onto it,
 * or off to y 200 when the selected card is clicked again. Before selecting, it clears selected on
 * every card in LootManager.enemyCards, so at most one drop stays selected.
 */
using UnityEngine;

public class Drag_Object_Enemy : MonoBehaviour
{
    float startPosX;
    float startPosY;
    private Vector3 curPos;
    public bool selected = false;
    public GameObject allySquare;
    public GameObject manager;

    // Update is called once per frame
    private void Update()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);
    }
    private void OnMouseUp()
    {
        if (selected)
        {
            allySquare.transform.position = new Vector3(allySquare.transform.position.x, 200, allySquare.transform.position.z);
            selected = false;
            return;
        }
        foreach (GameObject card in manager.GetComponent<LootManager>().enemyCards)
        {
            if (card.GetComponent<Drag_Object_Enemy>().selected)
            {
                card.GetComponent<Drag_Object_Enemy>().selected = false;
            }
        }
        allySquare.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -1.5f);
        selected = true;
    }
}
