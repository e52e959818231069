/*
 * Drives the phone overlay by switching child GameObjects on and off so that only one screen shows
 * at a time. Open chooses between the dead-battery state and, through saved flag 56, the lock
 * screen or the home screen. The calendar, memo and mail methods each hide the other screens
 * before showing their own. SetLockNum collects typed digits, and after four it compares them with
 * LockNums through checkAns, saving flag 56 as 1 on a match. currentMonth is shared by the three
 * calendar methods and is set only by ShowCalender.
 */
using UnityEngine;
using UnityEngine.UI;

public class SPDialogManager : MonoBehaviour
{
    public GameObject NoBattery;
    public GameObject SPHome;

    public GameObject NoBatteryIcon;

    //ロック画面
    public GameObject SPLockScreen;
    [SerializeField]
    private int[] inputLockNums = new int[4];
    /// <summary>
    /// Expected code, compared slot by slot in checkAns; a match needs four equal entries because
    /// correctCount must reach 4.
    /// </summary>
    public int[] LockNums;
    public Sprite LockBarDef;
    public Sprite LockBarFill;
    public int inputLockCnt;
    public Image[] passBlocks;

    //カレンダー
    public GameObject SPCalendarScreen;
    public Image SPCalendar;
    public Sprite[] calendarImgs;
    /// <summary>
    /// Index into calendarImgs, kept between 0 and 11 by the prev and next methods.
    /// </summary>
    private int currentMonth;

    //メモ帳
    public GameObject SPMemoScreen;

    //メール
    public GameObject SPMailScreen;
    public GameObject SPMailList;
    public GameObject SPMailPage;
    public Image MailImg;
    public Sprite[] mailImgs;

    public void Open(bool _val)
    {
        // Code entry starts over on every open, so a half-typed code is dropped.
        inputLockCnt = 0;
        for (int i = 0; i < passBlocks.Length; i++)
        {
            passBlocks[i].sprite = LockBarDef;
        }

        gameObject.SetActive(true);

        // バッテリーが「もう寝る」の時だけ画面を表示する
        if (_val == true)
        {
            NoBattery.SetActive(false);
            NoBatteryIcon.SetActive(false);

            SPCalendarScreen.SetActive(false);
            SPMemoScreen.SetActive(false);
            SPMailScreen.SetActive(false);

            //ロックが開いていたらホーム画面
            switch(FlagController.Instance.flagNo[56])
            {
                
                // Only the values 0 and 1 are handled; any other flag value leaves the lock and
                // home screens as they were.
                case 0:
                    SPLockScreen.SetActive(true);
                    SPHome.SetActive(false);
                    break;
                case 1:
                    SPLockScreen.SetActive(false);
                    SPHome.SetActive(true);
                    break;


            }
           
        }
        else
        {
            NoBattery.SetActive(true);
            NoBatteryIcon.SetActive(true);

            SPLockScreen.SetActive(false);

            SPHome.SetActive(false);
            SPCalendarScreen.SetActive(false);
            SPMemoScreen.SetActive(false);
            SPMailScreen.SetActive(false);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    //ホーム画面に戻る
    public void ShowHome()
    {
        SPHome.SetActive(true);
        SPCalendarScreen.SetActive(false);
        SPMemoScreen.SetActive(false);
        SPMailScreen.SetActive(false);
    }

    //カレンダーが開く
    public void ShowCalender()
    {
        SPHome.SetActive(false);
        SPMemoScreen.SetActive(false);
        SPMailScreen.SetActive(false);
        SPCalendarScreen.SetActive(true);
        // The calendar always opens at index 7, so pressing previous once shows index 6.
        currentMonth = 7;

        SPCalendar.sprite = calendarImgs[currentMonth];
    }

    public void ShowPrevMonth()
    {
        // Stops at 0 instead of wrapping round to the last month.
        if (currentMonth > 0)
        {
            currentMonth--;
        }

        SPCalendar.sprite = calendarImgs[currentMonth];
    }

    public void ShowNextMonth()
    {
        // Stops at 11, the last index the bounds allow.
        if (currentMonth < 11)
        {
            currentMonth++;
        }

        SPCalendar.sprite = calendarImgs[currentMonth];
    }

    //メモ帳が開く
    public void ShowMemo()
    {
        SPHome.SetActive(false);
        SPCalendarScreen.SetActive(false);
        SPMemoScreen.SetActive(true);
        SPMailScreen.SetActive(false);
    }

    //メールが開く
    public void ShowMail()
    {
        SPHome.SetActive(false);
        SPCalendarScreen.SetActive(false);
        SPMemoScreen.SetActive(false);
        SPMailScreen.SetActive(true);

        SPMailPage.SetActive(false);
        SPMailList.SetActive(true);
    }

    //メールリストを開く
    public void ShowMailList()
    {
        SPMailList.SetActive(true);
        SPMailPage.SetActive(false);
    }

    // メールを開く.引数ID
    public void ShowMailPage(int _val)
    {
        // _val indexes mailImgs directly, so it must be below that array's length.
        MailImg.sprite = mailImgs[_val];

        SPMailList.SetActive(false);
        SPMailPage.SetActive(true);
    }

    //ロック画面でPASS入力！引数は数値
    public void SetLockNum(int _val)
    {
        // Writes at the current count and then increments it, so the fourth digit lands in slot 3
        // and triggers the check.
        inputLockNums[inputLockCnt] = _val;
        Debug.Log(inputLockNums[inputLockCnt]);
        passBlocks[inputLockCnt].sprite = LockBarFill;
        inputLockCnt++;

        if(inputLockCnt == 4)
        {
            if (checkAns())
            {
                Debug.Log("clear");

                FlagController.Instance.saveFlag(56, 1);

                SPLockScreen.SetActive(false);
                SPHome.SetActive(true);
            }

            Debug.Log("reset");
            //正解でも不正解でもカウントをリセットはする
            inputLockCnt = 0;
            // Clears the progress bars using LockNums.Length, which assumes passBlocks has at
            // least that many entries.
            for (int i = 0; i < LockNums.Length; i++)
            {
                passBlocks[i].sprite = LockBarDef;
            }
        }
    }



    //スマホのロック解除 
    private bool checkAns()
    {
        // Counts matching positions: an input of 1,2,3,5 against 1,2,3,4 gives 3, so the method
        // returns false.
        int correctCount = 0;

        for(int i = 0; i < LockNums.Length;i++)
        {
            if(inputLockNums[i]==LockNums[i])
            {
                correctCount++;
            }
        }

        if(correctCount==4)
        {
            return true;
        }

        return false;
    }
}
