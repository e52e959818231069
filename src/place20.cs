/*
 * Acts as a junction of five tap areas, each sending the player to another place through
 * GamesceneController.MovePlace. The first four also save flag 50 or 51 before moving, which
 * selects the variant place 19 or place 21 shows; the fifth only moves to place 31.
 */
using UnityEngine;

public class place20 : MonoBehaviour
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
		// Index 0 and 1 write flag 50 as 1 or 2 and go to place 19; index 2 and 3 write flag 51 as
		// 1 or 2 and go to place 21.
		switch (indexNo) {
		case 0: gimmick1(); break;
		case 1: gimmick2(); break;
		case 2: gimmick3(); break;
		case 3: gimmick4(); break;
		case 4: gimmick5(); break;
		}
	}

	void gimmick1()
	{
		// The flag is saved before MovePlace so the value is already stored before the move
		// starts.
		FlagController.Instance.saveFlag (50, 1);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (19);
		
	}

	void gimmick2()
	{
		FlagController.Instance.saveFlag (50, 2);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (19);
	}

	void gimmick3()
	{
		FlagController.Instance.saveFlag (51, 1);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (21);
	}

	void gimmick4()
	{
		FlagController.Instance.saveFlag (51, 2);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (21);
	}

	void gimmick5()
	{
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (31);
	}
}
