/*
 * Controls one location's objects. StartPlace shows them, points the shared move buttons at this
 * place's left, center and right destinations, and shows the first background overlay only while
 * flag 4 is 1. doGimmick finds the tapped object's index in tapAreas by name and runs the matching
 * action. Index 0 opens the door only when flag 64 is 2 and flag 4 is 1; index 1 moves to place 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class place0 : MonoBehaviour 
{
	public int placeNo;
	public GameObject placeObjects ;
	
	public GameObject[] tapAreas;
    public GameObject[] bgDiffs;

    public GameObject leftMovePlace;
    public GameObject centerMovePlace;
    public GameObject rightMovePlace;

    public void InitialSetup()
	{
		placeObjects.SetActive (false); 
	}

	public void StartPlace()
	{
		placeObjects.SetActive (true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(this.leftMovePlace);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(this.centerMovePlace);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(this.rightMovePlace);

        //テレビマーク表示
        if (FlagController.Instance.flagNo[4] == 1)//テレビがついてるとき
        {
            if (!bgDiffs[0].activeInHierarchy)
                bgDiffs[0].SetActive(true);
        }
        else
        {
            bgDiffs[0].SetActive(false);
        }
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
            // Matching is by name, and a later element with the same name wins. An object that
            // matches none leaves -1, which the switch ignores.
            if (tapAreas[i].name == _obj.name)
            {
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

            default:
                //失敗
                break;
        }
    }

    //ギミックとして認識されたオブジェクトに直接させたい場合は以下に追加してください
    //ドアを開ける
    private void gimmick1()
    {
        if (FlagController.Instance.flagNo[64] == 2 && FlagController.Instance.flagNo[4] == 1)
        {
            // Hiding this tap area removes it until something reactivates it; StartPlace here does
            // not.
            tapAreas[0].SetActive(false);
            SoundController.Instance.PlaySE("soundlogo36");
            GameObject.Find("MainUI").GetComponent<MainUIManager>().ShowDoorOpenImg(0);
        }
        else
        {
            SoundController.Instance.PlaySE("donotopen1");
            //テレビの画面が点灯していないとき
        }
    }

    //テレビをつける
    private void gimmick2()
    {       
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(4);
    } 
}
