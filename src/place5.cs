/*
 * Routes taps on a location's five hotspots to other places, gated by flag 6. While flag 6 is 0,
 * only hotspot 0 (to place 6) and hotspot 1 (to place 7) do anything. Once it is 1, hotspot 0 is
 * ignored and hotspots 2, 3 and 4 lead to places 8, 30 and 32. StartPlace also sets up the visible
 * state for flag 6 = 1 and gives MoveBtn this location's move targets; placeNo and placeFlagNo are
 * not read here.
 */
using UnityEngine;
using UnityEngine.UI;

public class place5 : MonoBehaviour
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

        // For flag 6 = 1 it shows bgDiffs[0], hides hotspot 0 and shows hotspots 2 to 4; for 0 the
        // scene's own starting states stand.
        if (FlagController.Instance.flagNo[6] == 1)
        {
            if (!bgDiffs[0].activeInHierarchy)
            {
                bgDiffs[0].SetActive(true);
            }
            if (tapAreas[0].activeInHierarchy)
            {
                tapAreas[0].SetActive(false);
            }
            if(!tapAreas[2].activeInHierarchy)
            {
                tapAreas[2].SetActive(true);
            }
            if(!tapAreas[3].activeInHierarchy)
            {
                tapAreas[3].SetActive(true);
            }
            if (!tapAreas[4].activeInHierarchy)
            {
                tapAreas[4].SetActive(true);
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
        // The last hotspot whose name matches wins; with no match nothing happens.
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
            case 1:
                gimmick2();
                break;
            case 2:
                gimmick3();
                break;
            case 3:
                gimmick4();
                break;
            case 4:
                gimmick5();
                break;
        }
    }

    private void gimmick1()
    {
        // Hotspot 0 only leads to place 6 while flag 6 is still 0.
        if (FlagController.Instance.flagNo[6] == 0)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(6);
        }
    }

    private void gimmick2()
    {
         // This route has no flag check, so it works in both states.
         GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(7);
    }

    private void gimmick3()
    {
        // Hotspots 2, 3 and 4 each need flag 6 = 1 before they move anywhere.
        if (FlagController.Instance.flagNo[6] == 1)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(8);
        }
    }

    private void gimmick4()
    {
        if (FlagController.Instance.flagNo[6] == 1)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(30);
        }
    }

    private void gimmick5()
    {
        if (FlagController.Instance.flagNo[6] == 1)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(32);
        }
    }
}
