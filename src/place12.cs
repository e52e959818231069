/*
 * Runs a location with a safe that is examined in steps. A first tap on tapAreas[1] shows
 * bgDiffs[0] and saves 1 as this place's flag. A second tap shows bgDiffs[1] and enables
 * tapAreas[2], and tapping that area hides both overlays and saves 0. StartPlace resets the local
 * step to 0 and hides both overlays without reading the saved flag, so every visit starts from the
 * first step. tapAreas[0] moves to place 13.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class place12 : MonoBehaviour 
{
	public int placeNo;
	public GameObject placeObjects ;

    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;//(0:冊子、1：なにか入ってる金庫）

    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    //以下ローカル
    //フラグ管理
    private int placeFlagNo;
    /*  フラグ管理
        0の場合
        1：金庫を調べる
       2：金庫を開ける
     */
    

    public void InitialSetup()
	{
		placeObjects.SetActive (false); 
	}
	
	public void StartPlace()
	{
		placeObjects.SetActive (true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(this.leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(this.centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(this.rightMovePlaceNo);
        placeFlagNo = 0;

        if (bgDiffs[0].activeInHierarchy)
            bgDiffs[0].SetActive(false);

        if (bgDiffs[1].activeInHierarchy)
            bgDiffs[1].SetActive(false);

        // tapAreas[2] becomes available only after the second tap on the safe.
        tapAreas[2].SetActive(false);

    }
	
	public void EndPlace()
	{
		placeObjects.SetActive (false);
	}

    public void doGimmick(GameObject _obj)
    {
        //ギミック１・・・配列の先頭のtapAreasのオブジェクトタップ時
        int gimmickNo = -1;

        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name)
            {
                // The last tap area with a matching name decides the index; with no match, -1
                // falls to the default case.
                gimmickNo = i;
            }
        }

        switch (gimmickNo)
        {
            case 0:
                this.gimmick1();
                break;

            case 1:
                this.gimmick2();
                break;

            case 2:
                this.gimmick3();
                break;

            default:
                //失敗
                break;
        }
    }

    //ギミックとして認識されたオブジェクトに直接させたい場合は以下に追加してください
    //place13へ
    private void gimmick1()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(13);
    }

    //金庫
    private void gimmick2()
    {
        if (placeFlagNo == 0)
        {
            if (!bgDiffs[0].activeInHierarchy)
                bgDiffs[0].SetActive(true);

            placeFlagNo = 1;
            // The step is saved as 1. While at step 1, further taps keep showing bgDiffs[1] and
            // tapAreas[2] without changing the flag.
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
        }else if (placeFlagNo == 1)
        {
            if (!bgDiffs[1].activeInHierarchy)
                bgDiffs[1].SetActive(true);

            // This stays enabled until gimmick3 or the next StartPlace hides it.
            tapAreas[2].SetActive(true);
        }
    }

    //合成写真
    private void gimmick3()
    {
        bgDiffs[1].SetActive(false);
        tapAreas[2].SetActive(false);

        if (bgDiffs[0].activeInHierarchy)
            bgDiffs[0].SetActive(false);

        // Returns to step 0 both locally and in the saved flag, so the next tap on the safe starts
        // over with bgDiffs[0].
        placeFlagNo = 0;
        FlagController.Instance.saveFlag(placeNo, placeFlagNo);
    }
}
