/*
 * Toggles selection of one ally card on the loot screen by moving the shared allySquare marker
 * onto it, or off to y 200 when the already selected card is clicked again. Before selecting, it
 * clears selected on every card in LootManager.allyCard, so at most one of those cards stays
 * selected.
 */
using UnityEngine;
using UnityEngine.Animations;

public class DragObjectAlly : MonoBehaviour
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
            allySquare.transform.position = new Vector3(allySquare.transform.position.x, 200, -1.5f);
            selected = false;
            return;
        }
        foreach (GameObject card in manager.GetComponent<LootManager>().allyCard)
        {
            if (card.GetComponent<DragObjectAlly>().selected)
            {
                card.GetComponent<DragObjectAlly>().selected = false;
            }
        }
        allySquare.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -1.5f);
        selected = true;
    }
}
