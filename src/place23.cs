/*
 * Handles the light box close-up reached from place 22. On entry, StartPlace reads the one-shot
 * flag 52 or 53 that place 22 set, shows the matching box view and resets that flag to 0.
 * doGimmick maps a tap to its tapAreas index by name. Each gimmick opens one box while item 1 is
 * selected and saves flag 54 or 55. Only the second box opened uses up the item and sets this
 * place's own flag to 1.
 */
using UnityEngine;

public class place23 : MonoBehaviour {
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
  /// Loaded from flagNo[placeNo] on entry and set to 1 only when the driver is used up.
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

    //場所のフラグをセット
    placeFlagNo = FlagController.Instance.flagNo[placeNo];

    //電球ボックス１から来たなら電球ボックス１の差分に変化　差分を変化したときに使用するフラグがtrueだったら
    if (FlagController.Instance.flagNo[52] == 1) {
      // Flag 52 is cleared right after use, so it acts as a single-entry signal. Entering without
      // either flag leaves the diffs and tap areas as they were last set.
      bgDiffs[0].SetActive(true);
      bgDiffs[1].SetActive(false);
      bgDiffs[2].SetActive(false);
      tapAreas[0].SetActive(true);
      tapAreas[1].SetActive(false);
      FlagController.Instance.saveFlag(52, 0);
    }

    //電球ボックス２から来たなら電球ボックス２の差分に変化　差分を変化したときに使用するフラグがtrueだったら
    if (FlagController.Instance.flagNo[53] == 1) {
      bgDiffs[0].SetActive(false);
      bgDiffs[1].SetActive(true);
      bgDiffs[2].SetActive(true);
      tapAreas[0].SetActive(false);
      tapAreas[1].SetActive(true);
      FlagController.Instance.saveFlag(53, 0);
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
    // Name lookup as in the other places; an unmatched tap leaves -1 and runs nothing.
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

  //ギミック1　超小型ドライバー使用して電球ボックス開ける
  private void gimmick1() {
    //電球ボックス1（右）が開いていない
    if (FlagController.Instance.flagNo[54] == 0 &&
       GameObject.Find("ItemBoxes").GetComponent<ItemController>().
       selectedItemNo == 1) {
      //電球ボックス2(左)が既に開いているならドライバーを使い切る
      if (FlagController.Instance.flagNo[55] == 1) {

        //超小型ドライバーを使用したのでアイテム削除
        GameObject.Find("ItemBoxes").GetComponent<ItemController>().
          itemUse(1);

        //使用フラグをセットtrue
        placeFlagNo = 1;

        //フラグ保存
        FlagController.Instance.saveFlag(placeNo, placeFlagNo);

      }
      // Runs whether or not the driver was used up. Flag 54 makes place 22 hide the box 1 image
      // and its tap on the next entry.
      FlagController.Instance.saveFlag(54, 1);
      bgDiffs[0].SetActive(false);
      tapAreas[0].SetActive(false);
    }
  }

  //ギミック2　超小型ドライバー使用して別の電球ボックス開ける
  private void gimmick2() {//電球ボックス2(左)が開いていない
    // Example: opening box 1 first keeps item 1 in the item box. Opening box 2 afterwards finds
    // flag 54 at 1 and calls itemUse(1).
    if (FlagController.Instance.flagNo[55] == 0 &&
       GameObject.Find("ItemBoxes").GetComponent<ItemController>().
       selectedItemNo == 1) {
      //電球ボックス1（右）が既に開いているならドライバーを使い切る
      if (FlagController.Instance.flagNo[54] == 1) {

        //超小型ドライバーを使用したのでアイテム削除
        GameObject.Find("ItemBoxes").GetComponent<ItemController>().
          itemUse(1);

        //使用フラグをセットtrue
        placeFlagNo = 1;

        //フラグ保存
        FlagController.Instance.saveFlag(placeNo, placeFlagNo);
      }
      // Only diff 2 is hidden here; diff 1, shown on entry for the box 2 view, stays on.
      FlagController.Instance.saveFlag(55, 1);
      bgDiffs[2].SetActive(false);
      tapAreas[1].SetActive(false);
    }
  }

}
