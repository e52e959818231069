/*
 * Runs a colour-panel puzzle. Each tap cycles the matching panel through blank and six colours;
 * after every tap checkAns compares all panels with panelAns. On a full match the tap areas are
 * disabled, bgDiffs[12] is shown and flag 1 is saved, and one second later the player is moved to
 * place 10. Panel input is reset on every StartPlace, so only the solved flag persists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class place18 : MonoBehaviour
{
	public int placeNo;
	public GameObject placeObjects; // 部屋のオブジェクト
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo; // 左右ボタン、直進ボタン

	public Sprite[] colorPanels;

	/// <summary>
	/// One slot per panel; the same index picks the tap area, the bgDiffs renderer and the panelAns
	/// entry, so panelAns can have at most 12 entries.
	/// </summary>
	[SerializeField]
	int[] inputNums = new int[12];
	
	public int[] panelAns;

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
		
		for (int i = 0; i < panelAns.Length; i++) {
			inputNums[i] = 0;
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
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
		
		if (indexNo != -1) {
			setPanel (indexNo);
		}
	}
	

	void setPanel(int _val)
	{
		SoundController.Instance.PlaySE ("cursor2");
		// Value 0 is blank and 1 to 6 pick colorPanels[value-1], so six sprites are needed; e.g. a
		// panel at 6 tapped again wraps to 0 and is cleared.
		inputNums [_val]++;
		if (inputNums [_val] > 6) {
			inputNums [_val] = 0;
			bgDiffs [_val].GetComponent<SpriteRenderer> ().sprite = null;
		} else {
			bgDiffs [_val].GetComponent<SpriteRenderer> ().sprite = colorPanels [inputNums [_val] - 1];
		}

		if (checkAns ()) {
			if (!bgDiffs [12].activeInHierarchy) {
				bgDiffs[12].SetActive(true);
			}
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
			
			SoundController.Instance.PlaySE ("correct2");
			
			StartCoroutine (StartDelay (1));
		}

	}
	
	bool checkAns()
	{
		int correctNum = 0;
		for (int i = 0; i < panelAns.Length; i++) {
			if (inputNums [i] == panelAns [i]) {
				correctNum++;
			}
		}
		if (correctNum == panelAns.Length) {
			for (int i = 0; i < tapAreas.Length; i++) {
				tapAreas[i].SetActive(false);
			}
			return true;
		}
		return false;
	}
	
	IEnumerator StartDelay(float _val) {
		yield return new WaitForSeconds (_val);
		Debug.Log ("ok");
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (10);
	}
}
