/*
 * Runs a room with a two-tap sequence: tapAreas[0] reveals bgDiffs[0] and swaps itself for
 * tapAreas[1]. When the itemGet(7) call there returns true, both are hidden and flag 1 is saved.
 * Only that last step is saved.
 */
using UnityEngine;

public class place2 : MonoBehaviour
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

		// At flag 0 the first tap's reveal is undone, so leaving after tapping tapAreas[0] resets
		// the sequence on return; at flag 1 everything is hidden.
		if (placeFlagNo == 0) {
			bgDiffs [0].SetActive (false);
			tapAreas [0].SetActive (true);
			tapAreas [1].SetActive (false);
		}
		else if (placeFlagNo == 1) {
			bgDiffs [0].SetActive (false);
			tapAreas [0].SetActive (false);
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
		if (placeFlagNo == 0) {
			if (!bgDiffs [0].activeInHierarchy) {
				bgDiffs [0].SetActive (true);
			}
			tapAreas [0].SetActive (false);
			tapAreas [1].SetActive (true);
		}
	}

	void gimmick2()
	{
		// If itemGet(7) returns false, bgDiffs[0] and tapAreas[1] stay up so the player can tap
		// again.
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemGet (7)) {
			bgDiffs [0].SetActive (false);
			tapAreas [1].SetActive (false);
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		}
	}
}
