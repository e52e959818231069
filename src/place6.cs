/*
 * Runs a six-panel combination puzzle in which each tap on hotspot i steps inputNums[i] through 0
 * to 11 and shows the PanelImgs sprite of that number on bgDiffs[i]. After each tap checkAns
 * compares all six values with panelAns. A match shows bgDiffs[6], hides every hotspot, saves the
 * location flag as 1, and starts StartDelay, which moves to place 8 after one second. While the
 * flag is still 0, StartPlace resets the panels to 0 on each visit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class place6 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    public Sprite[] PanelImgs;
    /// <summary>
    /// Expected value for each panel, compared index by index with inputNums; it needs at least as
    /// many entries as inputNums.
    /// </summary>
    public int[] panelAns;

    private int placeFlagNo = 0;

    /// <summary>
    /// Current value of each of the six panels, from 0 to 11, so PanelImgs must hold at least 12
    /// sprites.
    /// </summary>
    [SerializeField] private int[] inputNums = new int[6];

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

        // The panels reset on each visit while unsolved; once the flag is 1 they keep whatever
        // sprites they had.
        if (placeFlagNo == 0)
        {
            for(int i = 0; i < inputNums.Length; i++)
            {
                inputNums[i] = 0;
                bgDiffs[i].GetComponent<SpriteRenderer>().sprite = PanelImgs[0];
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
                gimmick1(4);
                break;
            case 5:
                gimmick1(5);
                break;
        }
    }

    private void gimmick1(int _val)
    {
        SoundController.Instance.PlaySE("cursor2");
        if (placeFlagNo == 0)
        {
            // The value wraps around, for example 10 goes to 11, and then 11 goes to 0.
            if (inputNums[_val] < 11)
            {
                inputNums[_val] += 1;
            }
            else
            {
                inputNums[_val] = 0;
            }

            bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = PanelImgs[inputNums[_val]];
        }

        // This runs after every tap; on success all hotspots are hidden, so no further taps
        // arrive.
        if (checkAns())
        {
            if (!bgDiffs[6].activeInHierarchy)
            {
                bgDiffs[6].SetActive(true);
            }
            for (int i = 0; i < tapAreas.Length; i++)
            {
                tapAreas[i].SetActive(false);
            }
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            SoundController.Instance.PlaySE("correct2");
            // The one-second coroutine lets the solved overlay and sound play before the location
            // changes.
            StartCoroutine(StartDelay(1.0f));
        }

    }

    private bool checkAns()
    {
        int count = 0;

        for (int i = 0; i < inputNums.Length; i++)
        {
            if (inputNums[i] == panelAns[i])
            {
                count += 1;
            }
        }
        // Six matches are needed, so with six panels all of them must equal panelAns.
        if (count == 6)
        {
            return true;
        }
        return false;
    }
    IEnumerator StartDelay(float _val)
    {
        yield return new WaitForSeconds(_val);
        SoundController.Instance.PlaySE("slidingdoor-open1");
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(8);       
    }
}
