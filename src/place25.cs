/*
 * Shows a treasure box rule screen through a sequence of taps. Every StartPlace resets placeFlagNo
 * to 0 and hides both diffs and the confirm button, without reading any saved value. The first tap
 * on tap area 0 shows the rules and moves to state 1. Later taps show the message and the confirm
 * button, whose tap hides everything and returns to 0. Each change of state is saved under
 * placeNo.
 */
using UnityEngine;

public class place25 : MonoBehaviour {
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

  /// <summary>
  /// 0 before the rules are shown, 1 while they are; it is saved but never read back from
  /// FlagController here.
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

    //場所のフラグをセットして初期化しておく
    placeFlagNo = 0;

    // Hides whatever a previous visit left showing, so every entry starts from the bare scene.
    if (bgDiffs[0].activeInHierarchy) {
      bgDiffs[0].SetActive(false);
    }

    if (bgDiffs[1].activeInHierarchy) {
      bgDiffs[1].SetActive(false);
    }

    //はいならボタン非表示
    tapAreas[1].SetActive(false);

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

    switch (targetNo) {
      case 0:
        gimmick1();
        break;
      case 1:
        gimmick2();
        break;
    }
  }

  //ギミック1　ルール聞くボタン
  private void gimmick1() {
    // State 1 does not advance on later taps, so repeated taps just show the message and button
    // again.
    if (placeFlagNo == 0) {
      //宝箱ルール差分を表示
      if (!bgDiffs[0].activeInHierarchy) {
        bgDiffs[0].SetActive(true);
      }

      placeFlagNo = 1;
      FlagController.Instance.saveFlag(placeNo, placeFlagNo);

    } else if (placeFlagNo == 1) {
      //宝箱メッセージ表示
      if (!bgDiffs[1].activeInHierarchy) {
        bgDiffs[1].SetActive(true);
      }

      //はいならボタン表示　
      tapAreas[1].SetActive(true);

    }
  }

  //ギミック2　はいなら
  private void gimmick2() {
    //OKボタンを押したとき
    bgDiffs[1].SetActive(false);

    //はいなら非表示
    tapAreas[1].SetActive(false);
    
    //画面の表示切り替え
    if (bgDiffs[0].activeInHierarchy) {
      bgDiffs[0].SetActive(false);
    }

    // Saving 0 matches StartPlace, which also starts every visit from 0.
    placeFlagNo = 0;
    FlagController.Instance.saveFlag(placeNo, placeFlagNo);
  }



}
