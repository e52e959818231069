/*
 * Handles a four-digit code entry dialog. SetNumber fills four slots and their labels one key
 * press at a time, and PushEnterBtn compares all four slots with correctNumbers. A match stores 1
 * in flag 64, hides the dialog and shows okImg. A wrong code, or a fifth key press, clears the
 * slots and plays an error sound.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PcDialogManager : MonoBehaviour {

    /// <summary>
    /// Indexed in step with inputNumbers, so it needs at least four entries.
    /// </summary>
    public int[] correctNumbers; //正答の番号。モニタの光の当たっていた文字のアルファベットに対応
    [SerializeField]
    private int[] inputNumbers = new int[4]; //入力数字を保持する
    private int inputCnt;//入力数字のインデックスを指定
    public Text[] inputNumTexts;
    public GameObject okImg;

    public void SetNumber(int _val)
    {
        //配列の要素数を超えたら
        if(inputCnt == 4)
        {
            //配列のクリア処理
            SoundController.Instance.PlaySE("incorrect2");
            // When all four slots are already full, this key press is not stored; it resets the
            // entry.
            inputCnt = 0;
            initInputNum();
        }
        else {
            SoundController.Instance.PlaySE("keyboard1");
            inputNumbers[inputCnt] = _val;
            inputNumTexts[inputCnt].text = _val.ToString();
            inputCnt++;
        }
    }

    public void PushEnterBtn()
    {
        SoundController.Instance.PlaySE("keyboard1");
        if (checkAns())
        {
            // PcDialogManager is where flag 64 becomes 1; the next stage of the puzzle reads that
            // value.
            FlagController.Instance.saveFlag(64, 1);

            ClosePCDialog();
            SoundController.Instance.PlaySE("correct2");
            okImg.SetActive(true);

            initInputNum();
        }
        else{
            SoundController.Instance.PlaySE("incorrect2");
            initInputNum();
        }
    }

    private bool checkAns()
    {
        // Counts matching positions. Cleared slots hold 0, so an empty slot matches a 0 in
        // correctNumbers.
        int cnt = 0;
        
        for(int i = 0; i < inputNumbers.Length; i++)
        {
            if(inputNumbers[i] == correctNumbers[i])
            {
                cnt++;
            }
        }

        if(cnt == 4)
        {
            return true;
        }
        else
        {
            return false;
        }
    } 

    private void initInputNum()
    {
        //配列のクリア処理
        for(int i = 0; i < inputNumbers.Length; i++)
        {
            inputNumbers[i] = 0;
            inputNumTexts[i].text = string.Empty;
        }

        inputCnt = 0;
    }

    public void ClosePCDialog()
    {
        this.gameObject.SetActive(false);
    }

}
