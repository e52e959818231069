/*
 * Runs a room with one pickup: a tap on tapAreas[0] calls itemGet(0), and once that returns true
 * the overlay and tap area are hidden and flag 1 is saved, so later visits keep them hidden.
 */
using UnityEngine;

public class place15 : MonoBehaviour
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

		// Flag 1 is set only after a successful itemGet(0); at 0 the scene's own layout is left as
		// is.
		if (placeFlagNo == 1) {
			bgDiffs[0].SetActive(false);
			tapAreas [0].SetActive (false);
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
		// Because && stops at the first false test, itemGet(0) is not called at all once the flag
		// is 1, and nothing changes unless it returns true.
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemGet (0)) {
			if (bgDiffs[0].activeInHierarchy) {
				bgDiffs[0].SetActive(false);
			}
			tapAreas[0].SetActive(false);
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		}
	}
}
