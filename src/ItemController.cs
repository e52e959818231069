/*
 * Manages the row of inventory boxes. Each box holds one item number or -1, and this is mirrored
 * in PlayerPrefs under KEY_ITEM plus the box index. Box taps arrive through checkItemboxStatus:
 * outside a dialog it selects an item or, on a second tap, opens that item's dialog; inside a
 * dialog it picks a partner item. itemCombine then opens the phone screen or swaps a matching pair
 * for their result, and dialogClose resets the selection. initialSetup must run first, since it
 * creates itemData and links each box back to this controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemController : MonoBehaviour
{
	private const string KEY_ITEM = "boxitem";

    public ItemBoxController[] itemboxes;
    /// <summary>
    /// An item number, not a box number, chosen outside a dialog; -1 means none.
    /// </summary>
    public int selectedItemNo = -1;
    /// <summary>
    /// The partner item picked while an inspect dialog is open; -1 means none.
    /// </summary>
    public int combineItemNo = -1;
    private int[] itemData;
    public Sprite[] items;
    public Sprite itemboxDefFrame;
    public Sprite itemboxSelected;
    /// <summary>
    /// Indexed by item number: combineData[a] is the item that a pairs with, and
    /// combineResultData[a] is what the pair yields.
    /// </summary>
    public int[] combineData;
    public int[] combineResultData;
    /// <summary>
    /// True while the open dialog came from receiving an item, which blocks partner picking and
    /// combining; dialogClose clears it.
    /// </summary>
    public bool isItemGet;
    public ItemDialogController itemDialog;
    public Image dialogItemImg;
    public GameObject smartPhoneCanvas;

    public void initialSetup()
    {
        itemData = new int[itemboxes.Length];

        for (int i = 0; i < itemboxes.Length; i++)
        {
			// -1 marks an empty box. Each box is first reset to empty and filled only when a saved
			// item exists.
			itemData[i] = PlayerPrefs.GetInt(KEY_ITEM + i, -1);

            itemboxes[i].GetComponent<Button>().interactable = false;
            itemboxes[i].itemImage.enabled = false;
            itemboxes[i].i_box.isPossess = false;
            itemboxes[i].i_box.isSelected = false;
            itemboxes[i].i_box.itemNo = itemData[i];
            itemboxes[i].itembox_root = this;

            if (itemData[i] != -1)
            {
                itemboxes[i].GetComponent<Button>().interactable = true;
                itemboxes[i].itemImage.enabled = true;
                // Item numbers index items directly, so every saved number needs a matching
                // sprite.
                itemboxes[i].itemImage.sprite = items[itemData[i]];
                itemboxes[i].i_box.isPossess = true;
            }
        }
    }

    public bool itemGet(int _itemNo)
    {
        Debug.Log("item get");
        bool isItemGetted = false;
        // Fills the first empty box from the left. When all boxes are full, nothing is stored, no
        // dialog opens and false is returned, but the selection below is still reset.
        int vacantNo = checkVacant();

        if (vacantNo != -1)
        {
            isItemGetted = true;

            itemboxes[vacantNo].GetComponent<Button>().interactable = true;
            itemboxes[vacantNo].itemImage.enabled = true;
            itemboxes[vacantNo].itemImage.sprite = items[_itemNo];
            itemboxes[vacantNo].i_box.isPossess = true;
            itemboxes[vacantNo].i_box.itemNo = _itemNo;
            itemboxes[vacantNo].i_box.isSelected = false;
            PlayerPrefs.SetInt(KEY_ITEM + vacantNo, _itemNo);
            PlayerPrefs.Save();

            itemDialog.openItemDialog(_itemNo);

            SoundController.Instance.PlaySE("decision5");
            isItemGet = true;
        }

        // アイテムget時は、アイテムボックス選択状態を初期化する
        for (int i = 0; i < itemboxes.Length; i++)
        {
            if (itemboxes[i].i_box.isPossess)
            {
                itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
                itemboxes[i].i_box.isSelected = false;
            }
        }
        selectedItemNo = -1;
        combineItemNo= -1;

        // 電話はget時に使用状態とする
        if (_itemNo==0)
        {
            // Receiving item 0 leaves it selected, so the next itemCombine call opens the phone
            // with no further tap.
            selectedItemNo = 0;
        }        

        return isItemGetted;
    }

	public bool itemUse(int _itemNo)
    {
        Debug.Log("item use");
        bool isItemUsed = false;

        for (int i = 0; i < itemboxes.Length; i++)
        {
            // Only the first box that both holds the item and is marked selected is emptied.
            if (itemboxes[i].i_box.itemNo == _itemNo && itemboxes[i].i_box.isSelected)
            {
                itemboxes[i].GetComponent<Button>().interactable = false;
                itemboxes[i].itemImage.enabled = false;
                itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
                itemboxInit(i);
                // ダイアログ表示中はselectedItemNoを初期化しない(組み合わせるときに必要)
                if (!GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode)
                {
                    selectedItemNo = -1;
                    combineItemNo = -1;
                }
                // Writing -1 makes this box load as empty next time.
                PlayerPrefs.SetInt(KEY_ITEM + i, -1);
                PlayerPrefs.Save();
                break;
            }
        }

        return isItemUsed;
    }

	private int checkVacant()
	{
		int vacantNo = -1;

		for (int i = 0; i < itemboxes.Length; i++)
		{
			if(itemboxes[i].i_box.isPossess == false)
			{
				vacantNo = i;
				break;
			}
		}

		return vacantNo;
	}

	/// <summary>
	/// Returns the first selected box other than _currentBoxNo, or -1.
	/// </summary>
	private int checkSelectedItembox(int _currentBoxNo)
	{
        int selectedBoxNo = -1;

        for (int i = 0; i < itemboxes.Length; i++)
		{
			if(i != _currentBoxNo && itemboxes[i].i_box.isSelected)
			{
				selectedBoxNo = i;
				break;
			}
		}
		return selectedBoxNo;
	}

    public void checkItemboxStatus(int _boxNo)
    {
        // Inside a dialog opened by inspecting (not receiving) an item, tapping a box with a
        // different item marks it as the combine partner.
        if (GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode
            && !isItemGet && selectedItemNo != itemboxes[_boxNo].i_box.itemNo)
        {
            itemboxes[_boxNo].GetComponent<Image>().sprite = itemboxSelected;
            itemboxes[_boxNo].i_box.isSelected = true;

            // 既にコンバインアイテムが選ばれていたら選択枠外す
            if(combineItemNo != -1)
            {
                for (int i = 0; i < itemboxes.Length; i++)
                {
                    // The tapped box was just marked, so if it holds the current partner it is
                    // unmarked here too. Example: with partner 3, tapping 3 leaves nothing picked,
                    // while tapping 5 leaves only 5 marked.
                    if (itemboxes[i].i_box.isSelected && itemboxes[i].i_box.itemNo == combineItemNo)
                    {
                        itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
                        itemboxes[i].i_box.isSelected = false;
                    }
                }

                // 選択アイテムが同じだったらリセット
                if (itemboxes[_boxNo].i_box.itemNo == combineItemNo)
                {
                    combineItemNo = -1;
                }
                // 選択アイテムが違うやつに変更
                else
                {
                    combineItemNo = itemboxes[_boxNo].i_box.itemNo;
                }

            }
            else if (combineItemNo == -1)
            {
                combineItemNo = itemboxes[_boxNo].i_box.itemNo;
            }
        }

        // isDialogMode is read again, so this block runs only outside a dialog, independently of
        // the one above.
        if (!GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode)
        {
            if (selectedItemNo == itemboxes[_boxNo].i_box.itemNo)
            {
                // 再度選択アイテムをタップでアイテムのダイアログ表示
                itemDialog.openItemDialog(selectedItemNo);
				// Only the frame is reset; selectedItemNo and the box's selected mark stay, so
				// itemCombine can use this item as the first of a pair.
				itemboxes [_boxNo].GetComponent<Image> ().sprite = itemboxDefFrame;
            }

            else
            {
                // Choosing a new item first unmarks every box, so at most one box is marked
                // outside a dialog.
                for (int i = 0; i < itemboxes.Length; i++)
                {
                    if (itemboxes[i].i_box.isPossess)
                    {
                        itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
                        itemboxes[i].i_box.isSelected = false;
                    }
                }
                itemboxes[_boxNo].GetComponent<Image>().sprite = itemboxSelected;
                itemboxes[_boxNo].i_box.isSelected = true;
                selectedItemNo = itemboxes[_boxNo].i_box.itemNo;
            }
        }
    }

    public void itemCombine()
    {
        // 何もコンバインアイテムを選択していない場合
        if (combineItemNo == -1)
        {
            // 携帯選んでたら
            if (selectedItemNo == 0)
            {
                Debug.Log("smart phone");
                // flagNo[22] below 2 opens the phone with false, exactly 2 opens it with true, and
                // any higher value opens nothing.
                if (FlagController.Instance.flagNo[22] < 2)
                {
                    smartPhoneCanvas.GetComponent<SPDialogManager>().Open(false);
                }
                //携帯の履歴ミッションreceive後
                else if (FlagController.Instance.flagNo[22] == 2)
                {
                    smartPhoneCanvas.GetComponent<SPDialogManager>().Open(true);
                }
            }
        }
        // 選択アイテムとコンバインアイテムの内容が矛盾しないか確認
        else if (!isItemGet && selectedItemNo != combineItemNo && combineItemNo != -1 && (combineData[selectedItemNo] == combineItemNo))
        {
            // The result is read before itemUse empties the boxes. Example: if combineData[4] is 7
            // and combineResultData[4] is 9, selecting 4 and picking 7 removes both and puts 9 in
            // the first empty box, the one that held 4.
            int result = combineResultData[selectedItemNo];

            itemUse(selectedItemNo);
            itemUse(combineItemNo);
            itemGet(result);

            selectedItemNo = -1;
            combineItemNo = -1;
        }
    }

    /// <summary>
    /// Marks a box empty in memory only; the caller clears its image and saved value.
    /// </summary>
    private void itemboxInit(int _boxNo)
    {
        itemboxes[_boxNo].i_box.itemNo = -1;
        itemboxes[_boxNo].i_box.isPossess = false;
        itemboxes[_boxNo].i_box.isSelected = false;
    }

    /// <summary>
    /// Returns the inventory to rest when an item dialog closes: no selection, no partner, no
    /// pending get, every frame unmarked, and dialog mode ended so scene taps resume.
    /// </summary>
    public void dialogClose()
    {
        selectedItemNo = -1;
        if (combineItemNo != -1)
        {
            combineItemNo = -1;
        }
        if (isItemGet)
        {
            isItemGet = false;
        }
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().isDialogMode = false;

        for (int i= 0; i < itemboxes.Length; i++)
        {
            if (itemboxes[i].i_box.isPossess)
            {
                itemboxes[i].GetComponent<Image>().sprite = itemboxDefFrame;
                itemboxes[i].i_box.isSelected = false;
            }
        }
    }
}
