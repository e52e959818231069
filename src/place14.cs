/*
 * Acts as a junction room: it hides two bgDiffs overlays according to flags saved by other rooms,
 * and its four tap areas each send the player to another place through
 * GamesceneController.MovePlace. It reads and saves no flag of its own.
 */
using UnityEngine;

public class place14 : MonoBehaviour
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
		
		// bgDiffs[0] goes once flag 29 is above zero, bgDiffs[1] only when flag 17 equals exactly
		// 1; this class never shows either of them again.
		if (FlagController.Instance.flagNo [29] > 0 && bgDiffs [0].activeInHierarchy) {
			bgDiffs [0].SetActive (false);
		}
		if (FlagController.Instance.flagNo [17] == 1 && bgDiffs [1].activeInHierarchy) {
			bgDiffs [1].SetActive (false);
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
		// Tap area order sets the destination: index 0 to 3 go to places 15, 16, 17 and 29.
		switch (indexNo) {
		case 0: gimmick1(); break;
		case 1: gimmick2(); break;
		case 2: gimmick3(); break;
		case 3: gimmick4(); break;
		}
	}

	void gimmick1()
	{
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (15);
	}

	void gimmick2()
	{
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (16);
	}

	void gimmick3()
	{
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (17);
	}

	void gimmick4()
	{
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (29);
	}

}
