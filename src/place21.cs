/*
 * Shows one of two background variants chosen by flag 51, which place20 saves before moving here,
 * and passes its move targets to MoveBtn.
 */
using UnityEngine;

public class place21 : MonoBehaviour
{
	public int placeNo;
	public GameObject placeObjects; // 部屋のオブジェクト
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo; // 左右ボタン、直進ボタン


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

		// Flag 1 shows bgDiffs[0], flag 2 shows bgDiffs[1]; any other value keeps the layout
		// already set in the scene.
		switch (FlagController.Instance.flagNo [51]) {
		case 1:
			bgDiffs[0].SetActive(true);
			bgDiffs[1].SetActive(false);
			break;
		case 2:
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(true);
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

		// Matched by name, the last match winning; only index 0 is dispatched.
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
		
	}
}
