/*
 * Runs a location whose view depends on flag 18 and on this place's own flag, which StartPlace
 * reads from FlagController.flagNo[placeNo]. With flag 18 at 0, the plain background is used and
 * the clock hands can be examined in close-up. With flag 18 at 1, the opened bookcase is drawn
 * and, until the place flag becomes 1, a tap area for removing its bottom board with item 3 is
 * offered. Every close-up reuses the single overlay bgDiffs[0] with a sprite swapped in from
 * bgDiffImgs, and tapAreas[4] leads back from any close-up.
 */
using UnityEngine;

public class place10 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    /// <summary>
    /// At least five tap areas are used. Areas 0, 2 and 3 are the normal view's targets. Area 1
    /// appears only on the full bookcase view before the board is removed. Area 4 is the only one
    /// active during a close-up.
    /// </summary>
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;

    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    //以下ローカル
    //フラグ管理
    private int placeFlagNo;

    //背景画像(0：初期,1:本棚openshort,2:本棚open,3:時計a_1,4:時計a_2,5:時計a_3,6:時計a_4)
    public Sprite[] bgDiffImgs;
    /// <summary>
    /// Its SpriteRenderer shows bgDiffImgs[0] while flag 18 is 0 and bgDiffImgs[1] otherwise.
    /// Close-ups draw on bgDiffs[0] instead of changing this sprite.
    /// </summary>
    public GameObject backgroundImg;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(this.leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(this.centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(this.rightMovePlaceNo);

        //フラグ管理
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        //全体の表示制御
        if (FlagController.Instance.flagNo[18] == 0)
        {
            backgroundImg.GetComponent<SpriteRenderer>().sprite = bgDiffImgs[0];
        }
        else
        {
            backgroundImg.GetComponent<SpriteRenderer>().sprite = bgDiffImgs[1];
        }

        tapAreas[1].SetActive(false);

        // Only this combination opens on the full bookcase view with tapAreas[1] as the sole
        // target. For example, flag 18 = 1 with place flag 0 gives bgDiffImgs[1] as the background
        // and bgDiffImgs[2] on the overlay, and bgDiffs[1] is shown as well.
        if (FlagController.Instance.flagNo[18] == 1 && placeFlagNo == 0)
        {
            //本棚フルopenの絵★

            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffImgs[2];
            bgDiffs[0].SetActive(true);
            bgDiffs[1].SetActive(true);

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(true);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            tapAreas[4].SetActive(false);
        }
        else
        {
            //本棚カットオープンの絵（初期）
            if (bgDiffs[1].activeInHierarchy)
                bgDiffs[1].SetActive(false);

            if (tapAreas[1].activeInHierarchy)
                tapAreas[1].SetActive(false);

            // Every other combination, including flag 18 at 1 after the board has been removed,
            // shows the normal view with tap areas 0, 2 and 3.
            bgDiffs[0].SetActive(false);

            tapAreas[0].SetActive(true);
            tapAreas[2].SetActive(true);
            tapAreas[3].SetActive(true);
            tapAreas[4].SetActive(false);
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);
    }

    public void doGimmick(GameObject _obj)
    {
        //ギミック１・・・配列の先頭のtapAreasのオブジェクトタップ時
        int gimmickNo = -1;

        for (int i = 0; i < tapAreas.Length; i++)
        {
            // As in the other places, the last tap area with a matching name decides the index,
            // and no match means no action.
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

            default:
                //失敗
                break;
        }
    }

    //ギミックとして認識されたオブジェクトに直接させたい場合は以下に追加してください
    //柱時計を調べる
    //本棚を調べる
    private void gimmick1()
    {
        // There are three outcomes. Flag 18 at 0 moves to place 18. Flag 18 at 1 shows
        // bgDiffImgs[1] as a close-up while the place flag is 0, or bgDiffImgs[2] once it is 1.
        // Each close-up leaves only tapAreas[4] active. With flag 18 at 1 and place flag 0, this
        // is reachable only after gimmick5 re-enables tapAreas[0], because StartPlace hides it in
        // that case.
        if (FlagController.Instance.flagNo[18] == 0)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(18);

        }
        else if (FlagController.Instance.flagNo[18] == 1 && placeFlagNo == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffImgs[1];
            bgDiffs[0].SetActive(true);

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            tapAreas[4].SetActive(true);
        }
        else if (FlagController.Instance.flagNo[18] == 1 && placeFlagNo == 1)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffImgs[2];
            bgDiffs[0].SetActive(true);

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            tapAreas[4].SetActive(true);
        }
    }

    //ディータブックを使って底板を外す
    private void gimmick2()
    {
        // The && conditions are evaluated left to right, so itemGet(3) is called only when the
        // place flag is 0 and flag 18 is 1. A false result leaves everything unchanged.
        if (placeFlagNo == 0 && FlagController.Instance.flagNo[18] == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(3))
        {
            if (bgDiffs[1].activeInHierarchy)
                bgDiffs[1].SetActive(false);

            tapAreas[1].SetActive(false);

            placeFlagNo = 1;
            // After 1 is saved, the next StartPlace skips the full bookcase view and shows the
            // normal view.
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);

            tapAreas[0].SetActive(false);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            // bgDiffs[0] stays visible with its current sprite, so the view now behaves like a
            // close-up that is left through tapAreas[4].
            tapAreas[4].SetActive(true);
        }
    }

    //赤色の秒針を調べる
    private void gimmick3()
    {
        // Example: with flag 18 at 0 this close-up uses bgDiffImgs[3]; with any other value it
        // uses bgDiffImgs[4].
        if (FlagController.Instance.flagNo[18] == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffImgs[3];
            bgDiffs[0].SetActive(true);

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            tapAreas[4].SetActive(true);
        }
        else
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffImgs[4];
            bgDiffs[0].SetActive(true);

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            tapAreas[4].SetActive(true);
        }
    }

    //黄色の秒針を調べる
    private void gimmick4()
    {
        // Same layout as gimmick3, using bgDiffImgs[5] when flag 18 is 0 and bgDiffImgs[6]
        // otherwise.
        if (FlagController.Instance.flagNo[18] == 0)
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffImgs[5];
            bgDiffs[0].SetActive(true);

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            tapAreas[4].SetActive(true);
        }
        else
        {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffImgs[6];
            bgDiffs[0].SetActive(true);

            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(false);
            tapAreas[4].SetActive(true);
        }
    }

    //文字盤調べを戻る
    private void gimmick5()
    {
        // Restores the normal view's tap areas. tapAreas[1] stays hidden even if the board is
        // still in place, and bgDiffs[1] keeps its current state, until StartPlace runs again.
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(false);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);
        tapAreas[4].SetActive(false);

        bgDiffs[0].SetActive(false);
    }
}
