/*
 * Runs the play scene. On wake it prepares every place, the inventory and the move buttons, loads
 * the saved flags and returns the player to the saved place. Each frame, unless a dialog is open,
 * a press and release on the same 2D collider counts as a tap, and that object goes to the current
 * place's doGimmick handler. Moving sends EndPlace to the old place and StartPlace to the new one,
 * then saves the new index at once.
 */
using UnityEngine;

public class GamesceneController : MonoBehaviour {
    private const string KEY_PLACE = "currentPlace";
    public GameObject[] places;
    private int currentPlace;
    public GameObject itemController;
    public GameObject moveBtnController;
    public GameObject selectedGameobj;
    /// <summary>
    /// Set while an item dialog is open; taps on the scene are ignored until
    /// ItemController.dialogClose clears it.
    /// </summary>
    public bool isDialogMode;

    // Use this for initialization
    void Awake () {
        DisplayController.AdjustCamera();
        itemController = GameObject.Find("ItemBoxes");
        moveBtnController = GameObject.Find("MoveBtn");

        for (int i = 0; i < places.Length; i++)
        {
            // Places get InitialSetup before the flags load; the flags are in place only by the
            // time MovePlace sends StartPlace below.
            places[i].SendMessage("InitialSetup");
        }

        itemController.GetComponent<ItemController>().initialSetup();
        moveBtnController.GetComponent<MoveBtnController>().initMoveBtns();

        FlagController.Instance.loadFlag();

        // An index into places; a first run starts at 0.
        currentPlace = PlayerPrefs.GetInt(KEY_PLACE, 0);
        // currentPlace already equals the target here, so the saved place gets EndPlace and then
        // StartPlace.
        MovePlace(currentPlace);
    }

    void Update()
    {
        if (!isDialogMode)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 tmpPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D tmpCol = Physics2D.OverlapPoint(tmpPos);
                if (tmpCol)
                {
                    // Remembers what was pressed so the release can confirm a tap on the same
                    // object; a press on empty space clears it.
                    selectedGameobj = tmpCol.transform.gameObject;
                }
                else
                {
                    selectedGameobj = null;
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                Vector3 tmpPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D tmpCol = Physics2D.OverlapPoint(tmpPos);
                if (tmpCol)
                {
                    GameObject work = tmpCol.transform.gameObject;

                    // Only a release over the same collider that was pressed counts; sliding onto
                    // another object triggers nothing.
                    if (selectedGameobj == work)
                    {
                        places[currentPlace].SendMessage("doGimmick", work);
                    }
                    else if (selectedGameobj == null)
                    {

                    }
                }
                else
                {
                }
                // Cleared after every release, so a later release can never match an old press.
                selectedGameobj = null;
            }
        }
    }

    // 左の移動ボタンタップ時
    public void LeftBtnTapped()
    {
        int work = moveBtnController.GetComponent<MoveBtnController>().leftMovePlaceNo;
        MovePlace(work);
    }

    // 真ん中の移動ボタンタップ時
    public void CenterBtnTapped()
    {
        int work = moveBtnController.GetComponent<MoveBtnController>().centerMovePlaceNo;
        MovePlace(work);
    }

    // 右の移動ボタンタップ時
    public void RightBtnTapped()
    {
        int work = moveBtnController.GetComponent<MoveBtnController>().rightMovePlaceNo;
        MovePlace(work);
    }

    // 移動開始処理。次の場所番号を引数とする
    public void MovePlace(int _nextPlace)
    {
        // All buttons are hidden and their targets reset to -1 before the new place starts, so
        // only buttons set again afterwards are shown.
        moveBtnController.GetComponent<MoveBtnController>().initMoveBtns();
        places[currentPlace].SendMessage("EndPlace");
        places[_nextPlace].SendMessage("StartPlace");
        // Updated only after EndPlace has gone to the old place, since that message uses the old
        // index.
        currentPlace = _nextPlace;

        PlayerPrefs.SetInt(KEY_PLACE, currentPlace);
        PlayerPrefs.Save();
    }
}
