/*
 * Controls a location whose hotspot 0 uses selected item 10, but only after flag 64 has reached 2.
 * On success it sets the location flag to 1, shows bgDiffs[0] and plays a sound. StartPlace hides
 * bgDiffs[0] while the flag is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class place4 : MonoBehaviour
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

        // Only the value 0 is handled; for any other value bgDiffs[0] keeps whatever state the
        // scene has.
        if(placeFlagNo == 0)
        {
            bgDiffs[0].SetActive(false);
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
        // Gated on flag 64, which this class only reads; the location's own flag is not checked,
        // so the same tap works again whenever item 10 is selected.
        if(FlagController.Instance.flagNo[64] == 2)
        {
            if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 10)
            {
                // Order: the item is used, the flag is saved, and then the overlay and sound
                // follow.
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(10);
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                bgDiffs[0].SetActive(true);
                SoundController.Instance.PlaySE("correct2");
            }
        }
    }
}
