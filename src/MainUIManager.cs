/*
 * The main UI: the move buttons, which the item dialog disables while it is open, and the
 * door-open images, one of which ShowDoorOpenImg shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUIManager : MonoBehaviour
{
    public Button[] moveBtns;
    public GameObject[] doorOpenImgs;

    public void ShowDoorOpenImg(int _no)
    {
        doorOpenImgs[_no].SetActive(true);
    }
}
