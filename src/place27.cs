/*
 * Shows a shelf of six books. Each tap area index from 0 to 5 is passed to gimmick1, which stores
 * it in flag 28 and moves to place 28. Place 28 reads flagNo[placeNo] on entry to choose the book
 * image, so its placeNo must be 28 for the choice to carry over. StartPlace here only activates
 * the place and sets the move targets.
 */
using UnityEngine;

public class place27 : MonoBehaviour {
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

    // The order of tap areas fixes the value saved. The first area gives 0, which place 28 treats
    // as no book and clears its image.
    switch (targetNo) {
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

  //ギミック1　選んだ本を28で開く
  private void gimmick1(int _val) {
    // Saved before MovePlace so the next place sees the new value when its StartPlace runs.
    FlagController.Instance.saveFlag(28, _val);

    GameObject.Find("GamesceneController").GetComponent<GamesceneController>().
      MovePlace(28);
  }
}
