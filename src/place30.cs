/*
 * Controls a location with one hotspot that, while the location flag is 0, hides itself and
 * bgDiffs[0] once ItemController.itemGet(12) returns true and saves the flag as 1. StartPlace
 * reads the flag on each visit and keeps both objects hidden for any value above 0, while MoveBtn
 * receives this location's three move targets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class place30 : MonoBehaviour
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

        // Uses > 0 rather than == 1, so any later flag value also keeps the hotspot and overlay
        // hidden.
        if (placeFlagNo > 0)
        {
            tapAreas[0].SetActive(false);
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
        // Guards against a second itemGet(12) call once the flag is 1.
        if (placeFlagNo == 0)
        {
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(12))
            {
                // bgDiffs[0] is only switched off if it is currently active.
                if (bgDiffs[0].activeInHierarchy)
                {
                    bgDiffs[0].SetActive(false);
                }
                tapAreas[0].SetActive(false);
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            }
        }      
    }

    /// <summary>
    /// Waits _val seconds and then moves to place 20's neighbour list owner MovePlace(36); it only
    /// runs if passed to StartCoroutine.
    /// </summary>
    IEnumerator StartDelay(float _val)
    {
        yield return new WaitForSeconds(_val);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(36);
    }
}
