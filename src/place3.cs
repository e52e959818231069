/*
 * Handles a location with a two-step door: hotspot 0 takes selected item 2 and unlocks it, then
 * hotspot 1 opens it and moves to place 20. The location flag, cached in placeFlagNo, is 0 while
 * locked and 1 once unlocked. StartPlace reads that flag to pick which of the two hotspots is
 * shown, and it gives MoveBtn this location's three move targets.
 */
using UnityEngine;
using UnityEngine.UI;

public class place3 : MonoBehaviour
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
        // Only 0 and 1 are handled; any other flag value leaves both hotspots as the scene had
        // them.
        if (placeFlagNo == 0)
        {
            tapAreas[0].SetActive(true);
            tapAreas[1].SetActive(false);
        }
        else if (placeFlagNo == 1)
        {
            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(true);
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
        for(int i = 0; i < tapAreas.Length; i++)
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
            case 1:
                gimmick2();
                break;
        }
    }

    private void gimmick1()
    {
        if (placeFlagNo == 0)
        {
            // Any other selection, including none, plays the refusal sound and changes nothing.
            if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 2)
            {
                SoundController.Instance.PlaySE("key-in1");
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(2);
                // The flag is saved before the hotspots are swapped, so reopening the location
                // shows hotspot 1 straight away.
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                tapAreas[0].SetActive(false);
                tapAreas[1].SetActive(true);

            }
            else
            {
                SoundController.Instance.PlaySE("donotopen1");
            }
        }
    }

    private void gimmick2()
    {
        // Taps are ignored until the door is unlocked; after that, every tap plays the sound and
        // calls MovePlace(20).
        if (placeFlagNo == 1)
        {
            SoundController.Instance.PlaySE("door-open1");
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(20);
        }
    }
}
