/*
 * Holds 200 integer progress flags and stores them all as one comma-separated PlayerPrefs string.
 * Instance lazily finds the FlagController in the scene. loadFlag must run before any flag is
 * read, and saveFlag sets one slot and rewrites the whole string.
 */
using UnityEngine;



public class  FlagController : MonoBehaviour
{
	private const string KEY_FLAG = "placeFlag";

	protected static FlagController mInstance;			// 唯一のインスタンスException Safe

	public int[] flagNo = new int[200];

	/// Singletonこのクラスのnewを不可に
	private FlagController(){}

	//唯一のインスタンスを返す
	public static FlagController Instance
	{
		get
		{
			if (mInstance == null) 
			{
					//唯一のインスタンスの検索
					mInstance = (FlagController)FindObjectOfType(typeof(FlagController));

					//失敗したら
					if (mInstance == null)
					{
						Debug.Log("Flag err");
					}
			}
			return mInstance;
		}
	}

	public void loadFlag()
	{

		string buf = string.Empty;
		for (int i = 0; i < flagNo.Length; i++)
		{
			buf += flagNo[i] + ",";
		}
	
		// When nothing is saved yet, the current array joined with commas is the default, so a
		// first run reads back the array's own values.
		string work = PlayerPrefs.GetString(KEY_FLAG, buf);

		// The trailing comma yields an empty entry, which is dropped, so 200 values split into 200
		// parts.
		string[] flag = work.Split(new string[]{","}, System.StringSplitOptions.RemoveEmptyEntries);

		for (int i = 0; i < flagNo.Length; i++)
		{

			flagNo[i] = int.Parse(flag[i]);
		}


	}

	public void saveFlag(int _flagNo,int _value)
	{
		string buf = string.Empty;
		// _flagNo is an index into the 200 slots; the full array is saved after every single
		// change.
		flagNo[_flagNo] = _value;

		for (int i = 0; i < flagNo.Length; i++)
			{
							buf += flagNo[i] + ",";
			}
		PlayerPrefs.SetString(KEY_FLAG, buf);
		PlayerPrefs.Save();
	}
}
