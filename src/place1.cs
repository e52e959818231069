/*
 * A hub location whose tap areas lead to other places. StartPlace shows its objects and points the
 * shared move buttons at its three neighbouring destinations. doGimmick looks up the tapped object
 * by name in tapAreas and runs the action for its index. Indexes 0, 1, 3, 4 and 5 move directly
 * through GamesceneController.MovePlace, while index 2 chooses its destination from flag 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class place1 : MonoBehaviour 
{
	public int placeNo;
	public GameObject placeObjects ;

    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;

    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    public void InitialSetup()
	{
		placeObjects.SetActive (false); 
	}
	
	public void StartPlace()
	{
		placeObjects.SetActive (true);

        // Every place looks up the same MoveBtn object, so each StartPlace must re-point the
        // buttons for the place being shown.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(this.leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(this.centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(this.rightMovePlaceNo);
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
            // Any object whose name equals a tap area's name triggers that area. With no match,
            // gimmickNo stays -1 and nothing happens.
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

            case 2:
                this.gimmick3();
                break;

            case 3:
                this.gimmick4();
                break;

            case 4:
                this.gimmick5();
                break;

            case 5:
                this.gimmick6();
                break;

            default:
                //失敗
                break;
        }
    }

    //ギミックとして認識されたオブジェクトに直接させたい場合は以下に追加してください
    //空飛ぶロボの部屋(place0)へ
    private void gimmick1()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(0);
    }

    //話すロボの部屋(place2)へ
    private void gimmick2()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(2);
    }

   //玄関(place3)へ
    private void gimmick3()
    {
        // With flag 3 at 0 this moves to place 3. With flag 3 at 1 it plays the door sound and
        // moves to place 20. Any other value does nothing.
        if(FlagController.Instance.flagNo[3] == 0)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(3);
        }else if(FlagController.Instance.flagNo[3] == 1)
        {
            SoundController.Instance.PlaySE("door-open1");
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(20);
        }
    }

    //納屋(place24)へ
    private void gimmick4()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(24);
    }

    //居間(place25)へ
    private void gimmick5()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(25);
    }

    //庭(place26)へ
    private void gimmick6()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(26);
    }
}
