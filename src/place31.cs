/*
 * Controls a location with one hotspot that, while the location flag is 0, saves the flag as 1 and
 * hides itself and bgDiffs[0] once ItemController.itemGet(12) returns true. StartPlace restores
 * that hidden state when the saved flag is exactly 1 and gives MoveBtn this location's move
 * targets.
 */
using UnityEngine;
using UnityEngine.UI;

public class place31 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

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

        // Only the value 1 is handled; for 0 the objects keep their scene state.
        if (placeFlagNo == 1)
        {
            // Each object is turned off only if it is currently active in the hierarchy.
            if (bgDiffs[0].activeInHierarchy)
            {
                bgDiffs[0].SetActive(false);
            }
            if (tapAreas[0].activeInHierarchy)
            {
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
        // The flag is saved before the objects are hidden, so the state survives even if the
        // location is left right away.
        if(placeFlagNo == 0)
        {
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(12))
            {
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                bgDiffs[0].SetActive(false);
                tapAreas[0].SetActive(false);
            }
        }
    }
}
