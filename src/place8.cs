/*
 * Controls a location with one hotspot that, while the location flag is 0, hides itself and
 * bgDiffs[0] once ItemController.itemGet(10) returns true and saves the flag as 1. StartPlace
 * loads the flag into placeFlagNo and restores the hidden state on later visits, and it gives
 * MoveBtn this location's three move targets.
 */
using UnityEngine;
using UnityEngine.UI;

public class place8 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    /// <summary>
    /// Cached copy of flagNo[placeNo], read on each StartPlace and updated in gimmick1.
    /// </summary>
    private int placeFlagNo = 0;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        // Hotspot 0 is hidden only when bgDiffs[0] is still active, so both states are tied to
        // that background's visibility.
        if(placeFlagNo == 1)
        {
            if (bgDiffs[0].activeInHierarchy)
            {
                bgDiffs[0].SetActive(false);
                tapAreas[0].SetActive(false);
            }
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);
    }

    public void doGimmick(GameObject _obj)
    {
        int indexNo = -1;
        // The last hotspot whose name matches wins; with no match the switch does nothing.
        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name)
            {
                indexNo = i;
            }
        }

        switch (indexNo)
        {
            case 0:
                gimmick1();
                break;
        }
    }

    private void gimmick1()
    {
        // The flag guard stops itemGet(10) from being called again after the hotspot is cleared.
        if (placeFlagNo == 0)
        {
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(10))
            {
                bgDiffs[0].SetActive(false);
                tapAreas[0].SetActive(false);
                // The flag is saved after hiding, so the next StartPlace sees 1 and keeps both
                // objects hidden.
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            }
        }
    }
}
