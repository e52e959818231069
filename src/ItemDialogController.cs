/*
 * Shows and hides the item close-up. Opening switches the scene into dialog mode, shows the item's
 * sprite and disables the move buttons. Closing reverses this and lets ItemController reset its
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDialogController : MonoBehaviour {
    public Image itemImage;
    public Button closeButton;
    public Image dialogItemImg;
    public MainUIManager mainUIManager;

    public void openItemDialog(int _itemNo)
    {
        gameObject.SetActive(true);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = true;
		// The sprite comes from ItemController.items, looked up by item number, the same table the
		// boxes use.
		dialogItemImg.sprite = GameObject.Find("ItemBoxes").GetComponent<ItemController>().items[_itemNo];

        for (int i = 0; i < mainUIManager.moveBtns.Length; i++)
        {
            mainUIManager.moveBtns[i].enabled = false;
        }
    }

    public void closeItemDialog()
    {
        gameObject.SetActive(false);
        for (int i = 0; i < mainUIManager.moveBtns.Length; i++)
        {
            mainUIManager.moveBtns[i].enabled = true;
        }
        GameObject.Find("ItemBoxes").GetComponent<ItemController>().dialogClose();
    }
}
