/*
 * Runs a five-press button panel puzzle. Each of the three buttons (tap areas 0 to 2) stores its
 * index in inputNums at position inputCnt and lights panel bgDiffs[inputCnt + 1] with a sprite
 * from lightPanelImgs. After the fifth press, checkAns compares the input with btnAns and either
 * locks the panel and saves progress 1 or clears the input. Tap area 3 then gives item 2 and saves
 * progress 2. StartPlace rebuilds the display from the saved progress, resetting the input when it
 * is 0.
 */
using UnityEngine;

public class place24 : MonoBehaviour {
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
  /// 0 while unsolved, 1 when solved but the item is not taken, 2 when the item is taken.
  /// </summary>
  private int placeFlagNo;

  //ボタンと答の設定か格納変数
  public int[] btnAns;
  /// <summary>
  /// One entry per panel in bgDiffs 1 to 5; its length also sets how many panels initInput clears.
  /// </summary>
  [SerializeField]
  private int[] inputNums = new int[5];
  /// <summary>
  /// Slot for the next press, from 0 to 4. It is never advanced past 4, so the fifth press triggers
  /// the check.
  /// </summary>
  int inputCnt;

  //パネルの光り状態スプライト
  public Sprite[] lightPanelImgs;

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

    //未入力状態なら初期値セットアップ
    if (placeFlagNo == 0) {
      // initInput also clears the five panel sprites, so a half-entered sequence is lost on
      // re-entry.
      initInput();

      //入力が完了していたら表示状態を変更
    } else if (placeFlagNo == 1) {
      //電源ＯＮ差分を表示
      bgDiffs[0].SetActive(true);

      //タップエリアをすべて非表示にして操作不能にする
      tapAreas[0].SetActive(false);
      tapAreas[1].SetActive(false);
      tapAreas[2].SetActive(false);

      //ブロックパネルを光っているものに変更
      bgDiffs[1].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[2];
      // Under gimmick1's rule, sprite index = slot * 3 + button, these indices are the sprites for
      // presses 2, 0, 0, 2, 0 in slots 0 to 4.
      bgDiffs[2].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[3];
      bgDiffs[3].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[6];
      bgDiffs[4].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[11];
      bgDiffs[5].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[12];

    } else if (placeFlagNo == 2) {
      //電源ＯＮ差分非表示
      bgDiffs[0].SetActive(false);

      //タップエリアをすべて非表示にして操作不能にする
      tapAreas[0].SetActive(false); 
      // Same lit panels as state 1, but with the power diff off because the item has been taken.
      tapAreas[1].SetActive(false);
      tapAreas[2].SetActive(false);

      //ブロックパネルを光っているものに変更
      bgDiffs[1].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[2];
      bgDiffs[2].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[3];
      bgDiffs[3].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[6];
      bgDiffs[4].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[11];
      bgDiffs[5].GetComponent<SpriteRenderer>().sprite = lightPanelImgs[12];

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

    switch (targetNo) {
      case 0:
        // Buttons map straight to the values 0 to 2 stored in inputNums; tap area 3 is the item
        // pickup.
        gimmick1(0);
        break;
      case 1:
        gimmick1(1);
        break;
      case 2:
        gimmick1(2);
        break;
      case 3:
        gimmick2();
        break;
    }
  }

  //ギミック1　ボタンタップ
  private void gimmick1(int _val) {
    SoundController.Instance.PlaySE("go-piece1");//コマ音

    // Example: a third press (inputCnt 2) on button 1 stores 1 at inputNums[2] and shows
    // lightPanelImgs[7] on bgDiffs[3]. So lightPanelImgs needs 15 sprites, three per panel.
    inputNums[inputCnt] = _val;
    bgDiffs[inputCnt + 1].GetComponent<SpriteRenderer>().sprite =
      lightPanelImgs[inputCnt * 3 + _val];

    // After a correct entry inputCnt stays at 4. Only the hidden tap areas keep further presses
    // from overwriting slot 4.
    if (inputCnt == 4) {
      if (checkAns()) {
        if (!bgDiffs[0].activeInHierarchy) {
          bgDiffs[0].SetActive(true);
        }

        //全タップ機能を非表示
        tapAreas[0].SetActive(false);
        tapAreas[1].SetActive(false);
        tapAreas[2].SetActive(false);

        //終わったことを示すフラグをセット
        placeFlagNo = 1;
        FlagController.Instance.saveFlag(placeNo, placeFlagNo);
        SoundController.Instance.PlaySE("correct2");

      } else {
        // A wrong answer clears all five slots and sprites, and counting restarts at 0.
        initInput();
      }
    } else {
      inputCnt += 1;
    }
  }

  //ギミック2　アイテム取得
  private void gimmick2() {
    //入力完了済みでアイテムが取得できるかチェック
    if (placeFlagNo == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().
      itemGet(2) == true) {
      //電源ON差分削除
      bgDiffs[0].SetActive(false);

      //タップエリア非表示
      tapAreas[3].SetActive(false);

      //アイテム取得済みのフラグを保存
      placeFlagNo = 2;
      // Value 2 stops this gimmick from running again, since it needs exactly 1.
      FlagController.Instance.saveFlag(placeNo, placeFlagNo);
    }
  }

  //回答チェック用メソッド
  private bool checkAns() {
    // Counts matching positions over btnAns.Length and needs exactly five matches, so btnAns must
    // hold five values like inputNums.
    int cnt = 0;
    for (int i = 0; i < btnAns.Length; i++) {
      if (inputNums[i] == btnAns[i]) {
        cnt += 1;
      }
    }
    if (cnt == 5) {
      return true;
    } else {
      return false;
    }
  }

  //回答初期化用メソッド
  private void initInput() {
    // Sets sprites to null rather than hiding the panels, so bgDiffs 1 to 5 stay active but show
    // nothing.
    inputCnt = 0;

    for (int i = 0; i < inputNums.Length; i++) {
      inputNums[i] = 0;
      bgDiffs[i+1].GetComponent<SpriteRenderer>().sprite = null;
    }

  }
}
