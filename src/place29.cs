/*
 * Runs one location whose four flags, 58 to 61, each hide a background overlay and a hotspot once
 * cleared, and whose own flag (flagNo[placeNo]) steps from 0 to 1 to 2. StartPlace rebuilds the
 * visible state from FlagController each time the location opens, hands the three move targets to
 * the MoveBtn object, and caches the location flag in placeFlagNo. Taps arrive through doGimmick,
 * which turns the tapped object into a hotspot index by name. Hotspots 0 to 3 go to gimmick1,
 * which needs selected item 9, and once all four flags are 1, checkScrew calls itemUse(9) and
 * raises the location flag to 1. Hotspot 4 then goes to gimmick2, which raises the flag to 2 when
 * itemGet(12) returns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class place29 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    /// <summary>
    /// Cached copy of flagNo[placeNo], loaded in StartPlace and kept equal to the saved value by
    /// gimmick2 and checkScrew; only 0, 1 and 2 are acted on.
    /// </summary>
    private int placeFlagNo = 0;

    public void InitialSetup()
    {
        // Hides the location's objects until StartPlace shows them again.
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeObjects.SetActive(true);
        // Each location pushes its own neighbours into the shared MoveBtnController, so the move
        // buttons follow whichever location was started last; Find needs an active object named
        // "MoveBtn".
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        // placeNo indexes the shared flag array, so it must be a valid index into flagNo.
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        // Flags 58 to 61 each pair bgDiffs[n + 1] with tapAreas[n]: 0 shows both and 1 hides both,
        // while any other value leaves them as the scene already had them.
        if (FlagController.Instance.flagNo[58] == 0)
        {
            bgDiffs[1].SetActive(true);
            tapAreas[0].SetActive(true);
        }
        else if (FlagController.Instance.flagNo[58] == 1)
        {
            bgDiffs[1].SetActive(false);
            tapAreas[0].SetActive(false);
        }

        if (FlagController.Instance.flagNo[59] == 0)
        {
            bgDiffs[2].SetActive(true);
            tapAreas[1].SetActive(true);
        }
        else if (FlagController.Instance.flagNo[59] == 1)
        {
            bgDiffs[2].SetActive(false);
            tapAreas[1].SetActive(false);
        }

        if (FlagController.Instance.flagNo[60] == 0)
        {
            bgDiffs[3].SetActive(true);
            tapAreas[2].SetActive(true);
        }
        else if (FlagController.Instance.flagNo[60] == 1)
        {
            bgDiffs[3].SetActive(false);
            tapAreas[2].SetActive(false);
        }

        if (FlagController.Instance.flagNo[61] == 0)
        {
            bgDiffs[4].SetActive(true);
            tapAreas[3].SetActive(true);
        }
        else if (FlagController.Instance.flagNo[61] == 1)
        {
            bgDiffs[4].SetActive(false);
            tapAreas[3].SetActive(false);
        }

        // Location state: 0 shows only bgDiffs[0]; 1 swaps it for bgDiffs[5] and shows hotspot 4;
        // 2 hides all three.
        if (placeFlagNo == 2)
        {
            bgDiffs[0].SetActive(false);
            bgDiffs[5].SetActive(false);
            tapAreas[4].SetActive(false);
        }
        else if (placeFlagNo == 1)
        {
            bgDiffs[0].SetActive(false);
            bgDiffs[5].SetActive(true);
            tapAreas[4].SetActive(true);
        }
        else if(placeFlagNo == 0)
        {
            bgDiffs[0].SetActive(true);
            bgDiffs[5].SetActive(false);
            tapAreas[4].SetActive(false);
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);
    }

    public void doGimmick(GameObject _obj)
    {
        // If two hotspots share a name, the later index wins; with no match indexNo stays -1 and
        // the switch does nothing.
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
                gimmick1(0);
                break;
            case 1:
                gimmick1(1);
                break;
            case 2:
                gimmick1(2);
                break;
            case 3:
                gimmick1(3);
                break;
            case 4:
                gimmick2();
                break;
        }
    }

    /// <summary>
    /// Every case follows one pattern: while its flag is still 0 and item 9 is selected, it hides
    /// its overlay and hotspot and saves the flag as 1. saveFlag runs before checkScrew because
    /// checkScrew reads the flags back from FlagController, so the hotspot just cleared has to
    /// count.
    /// </summary>
    private void gimmick1(int _val)
    {
        switch (_val)
        {
            case 0:
                if (FlagController.Instance.flagNo[58] == 0)
                {
                    if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 9)
                    {
                        if (bgDiffs[1].activeInHierarchy)
                        {
                            bgDiffs[1].SetActive(false);
                        }
                        tapAreas[0].SetActive(false);
                        FlagController.Instance.saveFlag(58, 1);
                        checkScrew();
                    }
                }
                break;

            case 1:

                if (FlagController.Instance.flagNo[59] == 0)
                {
                    if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 9)
                    {
                        if (bgDiffs[2].activeInHierarchy)
                        {
                            bgDiffs[2].SetActive(false);
                        }
                        tapAreas[1].SetActive(false);
                        FlagController.Instance.saveFlag(59, 1);
                        checkScrew();
                    }
                }
                break;

            case 2:

                if (FlagController.Instance.flagNo[60] == 0)
                {
                    if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 9)
                    {
                        if (bgDiffs[3].activeInHierarchy)
                        {
                            bgDiffs[3].SetActive(false);
                        }
                        tapAreas[2].SetActive(false);
                        FlagController.Instance.saveFlag(60, 1);
                        checkScrew();
                    }
                }
                break;

            case 3:

                if (FlagController.Instance.flagNo[61] == 0)
                {
                    if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 9)
                    {
                        if (bgDiffs[4].activeInHierarchy)
                        {
                            bgDiffs[4].SetActive(false);
                        }
                        tapAreas[3].SetActive(false);
                        FlagController.Instance.saveFlag(61, 1);
                        checkScrew();
                    }
                }
                break;
        }
    }

    private void gimmick2()
    {
        // Hotspot 4 only responds in state 1, so it does nothing before all four hotspots are
        // cleared and nothing after state 2.
        if (placeFlagNo == 1)
        {
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(12))
            {
                if (bgDiffs[5].activeInHierarchy)
                {
                    bgDiffs[5].SetActive(false);
                }
                tapAreas[4].SetActive(false);
                placeFlagNo = 2;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            }
        }
    }

    /// <summary>
    /// Counts how many of flags 58, 59, 60 and 61 equal 1. For example, after the third hotspot is
    /// cleared the count is 3 and nothing happens; clearing the fourth makes it 4.
    /// </summary>
    private void checkScrew()
    {
        int count = 0;
        for (int i = 0; i < 4; i++)
        {
            if (FlagController.Instance.flagNo[58 + i] == 1)
            {
                count += 1;
            }
        }
        if (count == 4)
        {
            // gimmick1 only calls this right after moving a flag from 0 to 1, so the count can
            // reach 4 on just one call, and itemUse(9) runs at most once per playthrough.
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(9);
            if (bgDiffs[0].activeInHierarchy)
            {
                bgDiffs[0].SetActive(false);
            }
            if (!bgDiffs[5].activeInHierarchy)
            {
                bgDiffs[5].SetActive(true);
            }
            if (!tapAreas[4].activeInHierarchy)
            {
                tapAreas[4].SetActive(true);
            }
            // Matches the state-1 branch that StartPlace would show: bgDiffs[0] off, bgDiffs[5]
            // and hotspot 4 on.
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
        }
    }
}
