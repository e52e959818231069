/*
 * Single-tap scene: tapping tap area 0 shows diff 0, and StartPlace hides it again on each entry,
 * so the diff lasts only for the current visit. No progress flag is read or saved.
 */
using UnityEngine;

public class place26 : MonoBehaviour {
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

    //差分が表示されたままかもしれないのでリセット
    if (bgDiffs[0].activeInHierarchy) {
      bgDiffs[0].SetActive(false);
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

    // Only index 0 is handled; any other tap area or an unmatched name does nothing.
    switch (targetNo) {
      case 0:
        gimmick1();
        break;
    }
  }

  //ギミック1　画をタップすると差分表示
  private void gimmick1() {
    // Showing is one-way within a visit; nothing here hides it again until StartPlace runs.
    if (!bgDiffs[0].activeInHierarchy) {
      bgDiffs[0].SetActive(true);
    }
  }

}
