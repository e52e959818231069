/*
 * Runs a location whose progress is spread over three flags: this place's own flag for the
 * collapsed block, flag 63 for the TV, and flag 64 for the code entered in PCdialog. StartPlace
 * rebuilds the bgDiffs overlays from those flags and closes PCdialog. Each tap then advances at
 * most one stage. On the TV, selected item 11 sets flag 63 to 1 and selected item 10 sets it to 2.
 * The monitor then opens PCdialog, whose correct code sets flag 64 to 1, and a further tap with
 * itemGet(10) true sets flag 64 to 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class place11 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;

    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;

    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    //以下ローカル
    //フラグ管理
    private int placeFlagNo;
    /*  フラグ
        0の場合
        1：くずれたブロック画像を調べる 		
        2：中のアイテムを取得
     */

    public GameObject PCdialog;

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

        //フラグ取得
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        //フラグ管理
        switch (placeFlagNo)
        {
            case 0:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(true);
                break;
            case 1:
                bgDiffs[0].SetActive(true);
                bgDiffs[1].SetActive(false);
                break;
            case 2:
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(false);
                break;
        }

        // Each branch sets only some overlays. At 1, bgDiffs[3] is left untouched; at 2,
        // bgDiffs[2] is left untouched. Their active state therefore carries over from the scene
        // or from an earlier visit.
        if (FlagController.Instance.flagNo[63] == 0)
        {
            bgDiffs[2].SetActive(false);
            bgDiffs[3].SetActive(false);
        }
        else if (FlagController.Instance.flagNo[63] == 1)
        {
            bgDiffs[2].SetActive(true);
        }
        else if (FlagController.Instance.flagNo[63] == 2)
        {
            bgDiffs[3].SetActive(true);
            bgDiffs[4].SetActive(true);
        }

        // Closing the dialog on entry means a dialog left open is not shown again when returning
        // here.
        if (PCdialog.activeInHierarchy)
        {
            PCdialog.SetActive(false);
        }

        // This runs after the flag 63 block so that, once flag 64 is 2, it overrides the
        // bgDiffs[3] and bgDiffs[4] shown at flag 63 = 2 and shows bgDiffs[5] instead.
        if(FlagController.Instance.flagNo[64] == 2)
        {
            bgDiffs[3].SetActive(false);
            bgDiffs[5].SetActive(true);
            bgDiffs[4].SetActive(false);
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

            default:
                //失敗
                break;
        }
    }

    //ギミックとして認識されたオブジェクトに直接させたい場合は以下に追加してください
    //崩れたブロックを調べる
    private void gimmick1()
    {
        // The block takes two taps. The first swaps bgDiffs[1] for bgDiffs[0] and saves 1. The
        // second, only if itemGet(1) is true, hides the spot and saves 2. StartPlace does not
        // re-enable tapAreas[0] afterwards.
        if (this.placeFlagNo == 0)
        {
            bgDiffs[1].SetActive(false);
            bgDiffs[0].SetActive(true);

            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
        }
        else if (this.placeFlagNo == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(1))
        {
            bgDiffs[0].SetActive(false);
            tapAreas[0].SetActive(false);

            placeFlagNo = 2;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
        }
    }

    //テレビにリポを使って電源ボタンを押す
    private void gimmick2()
    {
        // The else-if chain runs at most one stage per tap. The first two stages require the item
        // selected in ItemBoxes to be 11 and then 10, and each consumes that item with itemUse.
        if (FlagController.Instance.flagNo[63] == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 11)
        {
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(11);
            FlagController.Instance.saveFlag(63, 1);

            bgDiffs[2].SetActive(true);

        }else if (FlagController.Instance.flagNo[63] == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 10)
        {
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(10);
            FlagController.Instance.saveFlag(63, 2);

            bgDiffs[3].SetActive(true);
            bgDiffs[4].SetActive(true);

        }else if(FlagController.Instance.flagNo[64] == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(10))
        {
            // Flag 64 is set to 1 by PcDialogManager when the correct code is entered. This stage
            // sets it to 2, which place0 requires, together with flag 4 at 1, to open its door.
            bgDiffs[2].SetActive(true);
            bgDiffs[3].SetActive(false);
            bgDiffs[4].SetActive(false);
            bgDiffs[5].SetActive(true);
            tapAreas[1].SetActive(false);

            FlagController.Instance.saveFlag(64, 2);
        }
    }

    //モニタを調べる
    private void gimmick3()
    {
        // The dialog opens only after both TV stages are done and before the code has been solved.
        if(FlagController.Instance.flagNo[63] == 2 && FlagController.Instance.flagNo[64] == 0)
        {
            PCdialog.SetActive(true);
        }
    }
}
