/*
 * Runs a two-stage room. First, item 12 is used on tapAreas[0] three times; flag 62 counts the
 * uses and each reveals one more of bgDiffs[0..2]. The third use sets the room flag to 1, swaps
 * bgDiffs[4] for bgDiffs[3] and hides tapAreas[0]. Then tapAreas[1] calls itemGet(11); on success
 * bgDiffs[3] and tapAreas[1] go and the flag becomes 2. StartPlace rebuilds the layout from both
 * flags.
 */
using UnityEngine;

public class place17 : MonoBehaviour
{
	public int placeNo;
	public GameObject placeObjects; // 部屋のオブジェクト
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo; // 左右ボタン、直進ボタン

	int placeFlagNo;
	
	// シーン開始前の初期化
	public void InitialSetup()
	{
		placeObjects.SetActive (false);
	}

	// 部屋開始時
	public void StartPlace()
	{
		placeObjects.SetActive (true);

		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		placeFlagNo = FlagController.Instance.flagNo [placeNo];

		// Layout from the use count: 0 to 2 show that many of bgDiffs[0..2] plus bgDiffs[4]; 3
		// shows bgDiffs[0..3] and hides bgDiffs[4] and tapAreas[0].
		switch (FlagController.Instance.flagNo [62]) {
		case 0:
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			bgDiffs[2].SetActive(false);
			bgDiffs[3].SetActive(false);
			bgDiffs[4].SetActive(true);
			break;
		case 1:
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(false);
			bgDiffs[2].SetActive(false);
			bgDiffs[3].SetActive(false);
			bgDiffs[4].SetActive(true);
			break;
		case 2:
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(true);
			bgDiffs[2].SetActive(false);
			bgDiffs[3].SetActive(false);
			bgDiffs[4].SetActive(true);
			break;
		case 3:
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(true);
			bgDiffs[2].SetActive(true);
			bgDiffs[3].SetActive(true);
			bgDiffs[4].SetActive(false);
			tapAreas[0].SetActive(false);
			break;
		}
		
		// Runs after the count switch so that, once the room flag is 2, it overrides that layout
		// and also hides tapAreas[1].
		if (placeFlagNo == 2) {
			bgDiffs [0].SetActive (true);
			bgDiffs [1].SetActive (true);
			bgDiffs [2].SetActive (true);
			bgDiffs [3].SetActive (false);
			bgDiffs [4].SetActive (false);
			tapAreas[0].SetActive (false);
			tapAreas [1].SetActive (false);
		}
	}

	// 部屋終了時
	public void EndPlace()
	{
		placeObjects.SetActive (false);
	}
	
	public void doGimmick(GameObject _obj)
	{
		int indexNo = -1;

		for (int i = 0; i < tapAreas.Length; i++) {
			if (tapAreas[i].name == _obj.name) {
				indexNo = i;
			}
		}
		switch (indexNo) {
		case 0: gimmick1(); break;
		case 1: gimmick2(); break;
		}

	}

	void gimmick1()
	{
		// Read from the saved flag on each tap rather than cached, so the count matches what
		// StartPlace restores.
		int diffNum = FlagController.Instance.flagNo [62];
		
		// Only with the room flag at 0 and item 12 selected; e.g. a count of 1 becomes 2 here, is
		// saved, and bgDiffs[1] appears.
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 12) {
			GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (12);
			diffNum++;
			FlagController.Instance.saveFlag (62, diffNum);
			switch (diffNum) {
			case 1:
				if (!bgDiffs [0].activeInHierarchy) {
					bgDiffs [0].SetActive (true);
				}
				break;
			case 2:
				if (!bgDiffs[1].activeInHierarchy) {
					bgDiffs[1].SetActive(true);
				}
				break;
			case 3:
				if (!bgDiffs [2].activeInHierarchy) {
					bgDiffs [2].SetActive (true);
				}
				placeFlagNo = 1;
				FlagController.Instance.saveFlag (placeNo, placeFlagNo);
				
				if (!bgDiffs [3].activeInHierarchy) {
					bgDiffs [3].SetActive (true);
				}
				if (bgDiffs [4].activeInHierarchy) {
					bgDiffs [4].SetActive (false);
				}
				if (tapAreas[0].activeInHierarchy) {
					tapAreas [0].SetActive (false);
				}
				break;
			}
		}
	}
	
	void gimmick2()
	{
		// Stage two needs the room flag at 1, which gimmick1 sets on the third use of item 12.
		if (placeFlagNo == 1 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemGet (11)) {
			bgDiffs [3].SetActive (false);
			tapAreas [1].SetActive (false);
			placeFlagNo = 2;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		}
	}
}
