/*
 * Shows and hides a room and passes its left, center and right move targets to the MoveBtn object;
 * it reads and saves no flag.
 */
using UnityEngine;

public class place16 : MonoBehaviour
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

		// GameObject.Find only finds active objects, so an active object named MoveBtn must exist
		// whenever StartPlace runs.
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);
	}

	// 部屋終了時
	public void EndPlace()
	{
		placeObjects.SetActive (false);
	}
	
	public void doGimmick(GameObject _obj)
	{
		int indexNo = -1;

		// Tap areas are matched by name, the last match winning; only index 0 is routed.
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
