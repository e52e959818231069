/*
 * Shows the open book chosen in place 27. StartPlace reads flagNo[placeNo], which place 27 writes.
 * A value of 0 clears and hides the book image; values 1 to 5 set bgDiffs[0] to bookImgs[value -
 * 1]. Only book 1 shows the picture book item as diff 1 with tap area 0, while flag 57 is 0.
 * gimmick1 takes the item through itemGet(8) and sets flag 57 to 1, which hides both on later
 * visits.
 */
using UnityEngine;

public class place28 : MonoBehaviour {
  public int placeNo;

  //各場所のオブジェクト
  public GameObject placeObjects;

  //タップエリアを取得
  public GameObject[] tapAreas;

  //背景差分オブジェクトの取得
  public GameObject[] bgDiffs;

  //各移動ボタンに飛ばす場所番号を取得
  public GameObject leftMovePlaceNo;
  public GameObject centerMovePlaceNo;
  public GameObject rightMovePlaceNo;

  //差分用イラスト
  public Sprite[] bookImgs;

  /// <summary>
  /// Book choice read on entry. gimmick1 overwrites it with 1, but saves that value under flag 57
  /// rather than placeNo.
  /// </summary>
  private int placeFlagNo;

  //場所の初期状態セットアップ
  public void InitialSetup() {
    placeObjects.SetActive(false);
  }

  //入場時の処理
  public void StartPlace() {
    placeObjects.SetActive(true);

    //移動ボタンに移動先を渡す
    GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().
      SetLeftMovePlaceNo(leftMovePlaceNo);
    GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().
      SetCenterMovePlaceNo(centerMovePlaceNo);
    GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().
      SetRightMovePlaceNo(rightMovePlaceNo);

    //入場前に選択してた絵本タイトルを取得
    placeFlagNo = FlagController.Instance.flagNo[placeNo];
    // Values outside 0 to 5 match no case and leave the diffs and tap area as the previous visit
    // left them.
    switch (placeFlagNo) {
      case 0:
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;

        if (bgDiffs[0].activeInHierarchy) {
          bgDiffs[0].SetActive(false);
        }

        if (bgDiffs[1].activeInHierarchy) {
          bgDiffs[1].SetActive(false);
        }

        if (tapAreas[0].activeInHierarchy) {
          tapAreas[0].SetActive(false);
        }
        break;
      case 1:
        // Example: tapping the second area in place 27 saves 1, so bookImgs[0] is shown here.
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bookImgs[0];

        if (!bgDiffs[0].activeInHierarchy) {
          bgDiffs[0].SetActive(true);
        }

        // Flag 57 controls both the item picture and its tap area; a value other than 0 or 1
        // leaves both untouched.
        if (FlagController.Instance.flagNo[57] == 0) {
          if (!bgDiffs[1].activeInHierarchy) {
            bgDiffs[1].SetActive(true);
          }
        } else if (FlagController.Instance.flagNo[57] == 1) {
          bgDiffs[1].SetActive(false);
        }

        if (FlagController.Instance.flagNo[57] == 0) {
          if (!tapAreas[0].activeInHierarchy) {
            tapAreas[0].SetActive(true);
          }
        } else if (FlagController.Instance.flagNo[57] == 1) {
          tapAreas[0].SetActive(false);
        }
        break;
      case 2:
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bookImgs[1];

        if (!bgDiffs[0].activeInHierarchy) {
          bgDiffs[0].SetActive(true);
        }

        if (bgDiffs[1].activeInHierarchy) {
          bgDiffs[1].SetActive(false);
        }

        if (tapAreas[0].activeInHierarchy) {
          tapAreas[0].SetActive(false);
        }
        break;
      case 3:
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bookImgs[2];

        if (!bgDiffs[0].activeInHierarchy) {
          bgDiffs[0].SetActive(true);
        }

        if (bgDiffs[1].activeInHierarchy) {
          bgDiffs[1].SetActive(false);
        }

        if (tapAreas[0].activeInHierarchy) {
          tapAreas[0].SetActive(false);
        }
        break;
      case 4:
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bookImgs[3];

        if (!bgDiffs[0].activeInHierarchy) {
          bgDiffs[0].SetActive(true);
        }

        if (bgDiffs[1].activeInHierarchy) {
          bgDiffs[1].SetActive(false);
        }

        if (tapAreas[0].activeInHierarchy) {
          tapAreas[0].SetActive(false);
        }
        break;
      case 5:
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bookImgs[4];

        if (!bgDiffs[0].activeInHierarchy) {
          bgDiffs[0].SetActive(true);
        }

        if (bgDiffs[1].activeInHierarchy) {
          bgDiffs[1].SetActive(false);
        }

        if (tapAreas[0].activeInHierarchy) {
          tapAreas[0].SetActive(false);
        }
        break;
    }
  }

  //退場時の処理
  public void EndPlace() {
    placeObjects.SetActive(false);
  }

  //ギミック
  public void doGimmick(GameObject _obj) {
    //タップした場所が何番目のタップエリアか調べる
    int targetNo = -1;
    for (int i = 0; i < tapAreas.Length; i++) {
      if (tapAreas[i].name == _obj.name) {
        targetNo = i;
      }
    }

    // Only tap area 0, the item on book 1, is handled here.
    switch (targetNo) {
      case 0:
        gimmick1();
        break;
    }
  }

  //ギミック1　絵本をとる
  private void gimmick1() {
    // itemGet(8) is called only while flag 57 is 0. If it returns false, the item stays visible
    // for another try.
    if (FlagController.Instance.flagNo[57] == 0 &&
      GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(8)) {
      //絵本アイテム非表示
      bgDiffs[1].SetActive(false);

      //タップエリア非表示
      tapAreas[0].SetActive(false);

      //アイテム絵本取得したとき
      placeFlagNo = 1;
      // Saved to flag 57, not placeNo, so the book choice from place 27 stays intact.
      FlagController.Instance.saveFlag(57, placeFlagNo);

    } 
  }
}
