/*
 * Runs one scene of the game. StartPlace activates its objects and hands the three move targets to
 * the MoveBtn object. It then reloads this place's progress value and rebuilds which background
 * diffs and tap areas are shown from global flags 54, 55 and 23. A tap comes in through doGimmick,
 * which finds the tapped object's index in tapAreas by name and runs the matching gimmick. The two
 * light box gimmicks only set a one-shot flag and jump to place 23, which reads that flag on
 * entry. The other gimmicks move placeFlagNo from 0 to 1 to 2, saving it under placeNo, or swap
 * the guide map overlay in and out.
 */
using UnityEngine;

public class place22 : MonoBehaviour {
  /// <summary>
  /// Index into FlagController.flagNo where this place's own progress value is read on entry and
  /// saved by the gimmicks.
  /// </summary>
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
  /// Local copy of this place's progress: 0 before the driver is used, 1 once the hole is made and
  /// 2 once the key is taken. It is reloaded on every StartPlace and written back with saveFlag
  /// whenever it changes.
  /// </summary>
  private int placeFlagNo;

  //場所の初期状態セットアップ
  public void InitialSetup() {
    placeObjects.SetActive(false);
  }

  //入場時の処理
  public void StartPlace() {
    // Runs on every entry and rebuilds the view from saved flags alone. The flag 23 block runs
    // last and hides diffs 0 to 2 whatever the light box checks above did.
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

    //画鋲の画像を非表示
    bgDiffs[6].SetActive(false);

    //画鋲と鍵の見れるタップエリアの表示を非表示にする
    tapAreas[5].SetActive(false);

    //電球ボックス1がオープンしているかチェック
    if(FlagController.Instance.flagNo[54] == 1) {
      // Flag 54 is set by place 23 when box 1 is opened there, so the closed image and the tap
      // that leads there are no longer needed.
      bgDiffs[1].SetActive(false);
      tapAreas[0].SetActive(false);
    }

    //電球ボックス2がオープンしているかチェック
    if(FlagController.Instance.flagNo[55] == 1) {
      bgDiffs[2].SetActive(false);
      tapAreas[1].SetActive(false);
    }

    //金庫番号確認済みかチェック
    if(FlagController.Instance.flagNo[23] == 1) {
      // Once flag 23 is 1, tap area 2, the only route to gimmick3, is switched on again on every
      // visit. After the driver has been used, gimmick3 then does nothing because placeFlagNo is
      // no longer 0.
      bgDiffs[0].SetActive(false);
      bgDiffs[1].SetActive(false);
      bgDiffs[2].SetActive(false);
      bgDiffs[3].SetActive(true);
      tapAreas[2].SetActive(true);

      //「画を押す」表示
      tapAreas[4].SetActive(true);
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
    // Matches by name, not by reference. If several tap areas share the tapped name, the last one
    // wins; no match leaves -1, which the switch ignores.
    for (int i = 0; i < tapAreas.Length; i++) {
      if (tapAreas[i].name == _obj.name) {
        targetNo = i;
      }
    }

    // Each case is a position in the tapAreas array, so reordering that array in the inspector
    // changes which gimmick a tap runs.
    switch (targetNo) {
      case 0:
        gimmick1();
        break;
      case 1:
        gimmick2();
        break;
      case 2:
        gimmick3();
        break;
      case 3:
        gimmick4();
        break;
      case 4:
        gimmick5();
        break;
      case 5:
        gimmick6();
        break;
    }
  }

  //ギミック1　電球ボックス開ける
  private void gimmick1() {
    // Acts only while box 1 is closed. Flag 52 tells place 23 on entry to show the box 1 view, and
    // place 23 resets it to 0 right after.
    if (FlagController.Instance.flagNo[54] == 0) {
      //電球ボックス1開けた瞬間変化したときに使用するフラグをセット
      FlagController.Instance.saveFlag(52, 1);
      GameObject.Find("GamesceneController").GetComponent<GamesceneController>().
        MovePlace(23);
    }
  }

  //ギミック2　電球ボックス開ける
  private void gimmick2() {
    // Same hand-off for box 2, using flag 53 as the one-shot signal and flag 55 as the opened
    // state.
    if (FlagController.Instance.flagNo[55] == 0) {
      //電球ボックス2開けた瞬間変化したときに使用するフラグをセット
      FlagController.Instance.saveFlag(53, 1);
      GameObject.Find("GamesceneController").GetComponent<GamesceneController>().
        MovePlace(23);
    }
  }

  //ギミック3　10のドライバーを×字の釘に使う
  private void gimmick3() {
    // Needs the safe number seen (flag 23), no progress here yet, and item 6 selected in the item
    // box; otherwise the tap does nothing.
    if (FlagController.Instance.flagNo[23] == 1 && placeFlagNo == 0 &&
      GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 6) {
      
      //10のドライバーを使用したのでアイテム削除
      GameObject.Find("ItemBoxes").GetComponent<ItemController>().
        itemUse(6);

      //使用フラグをセットtrue
      placeFlagNo = 1;

      //フラグ保存
      FlagController.Instance.saveFlag(placeNo, placeFlagNo);

      //障子穴空いたイラストに変化
      bgDiffs[4].SetActive(true);

      //10のドライバーを使用タップエリアを非表示
      tapAreas[2].SetActive(false);

      //障子を開けるタップエリアを表示
      tapAreas[3].SetActive(true);

      //障子開けましたメッセージ表示
      GameObject.Find("MainUI").GetComponent<MainUIManager>().
        ShowDoorOpenImg(1);
    }
  }

  //ギミック4　開けた障子の穴から鍵を取得
  private void gimmick4() {
    //障子が開いていて鍵アイテムが取得できるかチェック
    if (placeFlagNo == 1 && 
        GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(0) == true) {
      //障子穴空いたイラスト削除
      bgDiffs[4].SetActive(false);

      //鍵をゲットしたイラスト表示
      bgDiffs[5].SetActive(true);

      //タップエリア非表示
      tapAreas[3].SetActive(false);

      //鍵取得済みのフラグを保存
      placeFlagNo = 2;
      // Value 2 also stops gimmick4 from running again, since it needs exactly 1.
      FlagController.Instance.saveFlag(placeNo, placeFlagNo);

    }
  }

  //ギミック5　案内図表示
  private void gimmick5() {
    //案内図表示
    if (!bgDiffs[6].activeInHierarchy) {
      // gimmick5 and gimmick6 mirror each other: the map overlay and its close area swap with tap
      // areas 4 and 2. The activeInHierarchy checks only skip calls that would change nothing.
      bgDiffs[6].SetActive(true);
    }

    //案内図表示タップエリアを表示
    if (!tapAreas[5].activeInHierarchy) {
      tapAreas[5].SetActive(true);
    }

    //「画を押す」非表示
    if (tapAreas[4].activeInHierarchy) {
      tapAreas[4].SetActive(false);
    }

    //10のドライバータップエリア非表示
    if (tapAreas[2].activeInHierarchy) {
      tapAreas[2].SetActive(false);
    }
  }

  //ギミック6　案内図削除
  private void gimmick6() {
    //案内図非表示　
    if (bgDiffs[6].activeInHierarchy) {
      bgDiffs[6].SetActive(false);
    }

    //案内図タップエリアを非表示　
    if (tapAreas[5].activeInHierarchy) {
      tapAreas[5].SetActive(false);
    }

    //「画を押す」表示
    if (!tapAreas[4].activeInHierarchy) {
      tapAreas[4].SetActive(true);
    }

    //10のドライバータップエリア表示
    if (!tapAreas[2].activeInHierarchy) {
      // Restored whether or not the driver was already used; gimmick3 still guards on placeFlagNo.
      tapAreas[2].SetActive(true);
    }
  }

}
