/*
 * Shows a location with no saved state: StartPlace reveals its objects and passes its three move
 * targets to MoveBtn, and a tap on hotspot 0 reaches gimmick1 through a name match.
 */
using UnityEngine;
using UnityEngine.UI;

public class place32 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    /// <summary>
    /// Hides the location's objects until StartPlace is called.
    /// </summary>
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeObjects.SetActive(true);
        // The shared MoveBtnController takes this location's neighbours, replacing those of the
        // location shown before.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);
    }

    public void doGimmick(GameObject _obj)
    {
        int indexNo = -1;
        // The last hotspot whose name matches wins; with no match indexNo stays -1 and nothing
        // runs.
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
        
    }
}
