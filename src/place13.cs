/*
 * Runs a room whose three background overlays are removed one tap at a time, with the step saved.
 * StartPlace shows placeObjects, passes the move targets to MoveBtn, loads the room's flag and
 * sets bgDiffs from it. gimmick1 advances and saves the step, so re-entry restores the same
 * layout.
 */
using UnityEngine;

public class place13 : MonoBehaviour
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

		// Step n hides the first n of bgDiffs[0..2], e.g. step 2 leaves only bgDiffs[2] visible;
		// any other value keeps the overlays as the scene has them.
		switch (placeFlagNo) {
		case 0:
			bgDiffs [0].SetActive (true);
			bgDiffs [1].SetActive (true);
			bgDiffs [2].SetActive (true);
			break;
		case 1:
			bgDiffs [0].SetActive (false);
			bgDiffs [1].SetActive (true);
			bgDiffs [2].SetActive (true);
			break;
		case 2:
			bgDiffs [0].SetActive (false);
			bgDiffs [1].SetActive (false);
			bgDiffs [2].SetActive (true);
			break;
		case 3:
			bgDiffs [0].SetActive (false);
			bgDiffs [1].SetActive (false);
			bgDiffs [2].SetActive (false);
			break;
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

		// Without a break the last tap area with a matching name wins; no match leaves -1, no case
		// takes it, and the tap is ignored.
		for (int i = 0; i < tapAreas.Length; i++) {
			if (tapAreas[i].name == _obj.name) {
				indexNo = i;
			}
		}
		switch (indexNo) {
		case 0: gimmick1(); break;
		}

	}

	void gimmick1()
	{
		switch (placeFlagNo) {
		case 0:
			if (!bgDiffs [1].activeInHierarchy) {
				bgDiffs [1].SetActive (true);
			}
			if (bgDiffs [0].activeInHierarchy) {
				bgDiffs [0].SetActive (false);
			}
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
			break;
		case 1:
			if (!bgDiffs [2].activeInHierarchy) {
				bgDiffs [2].SetActive (true);
			}
			if (bgDiffs [1].activeInHierarchy) {
				bgDiffs [1].SetActive (false);
			}
			placeFlagNo = 2;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
			break;
		// Step 2 moves to 3, which hides all overlays; from 3 no case matches, so later taps do
		// nothing.
		case 2:
			bgDiffs [0].SetActive (false);
			bgDiffs [1].SetActive (false);
			bgDiffs [2].SetActive (false);
			placeFlagNo = 3;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
			break;
		}
	}
}
