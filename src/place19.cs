/*
 * Runs a room drawn in one of two variants chosen by flag 50, which place20 saves before moving
 * here. Variant 1 offers tapAreas[0], where itemGet(4) succeeds at most once; on success
 * bgDiffs[1] is hidden and the room flag becomes 1. Variant 2 hides that tap area.
 */
using UnityEngine;

public class place19 : MonoBehaviour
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
		
		// Values other than 1 and 2 leave the scene's layout unchanged.
		switch (FlagController.Instance.flagNo [50]) {
		case 1:
			tapAreas [0].SetActive (true);

			bgDiffs[0].SetActive(true);
			// bgDiffs[1] is shown only while the room flag is still 0.
			if (placeFlagNo == 0) {
				bgDiffs [1].SetActive (true);
			}
			bgDiffs[2].SetActive(false);
			break;
		case 2:
			tapAreas [0].SetActive (false);
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			bgDiffs[2].SetActive(true);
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
		// The flag check keeps itemGet(4) from being called again after a success.
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemGet (4)) {
			if (bgDiffs [1].activeInHierarchy) {
				bgDiffs [1].SetActive (false);
			}
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		}
	}
}
