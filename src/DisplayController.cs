/*
 * Sets the main camera's orthographic size from the screen's aspect ratio, treating the view as
 * 640 units wide with at least 960 units of height.
 */
using UnityEngine;

public class DisplayController : MonoBehaviour
{
	/// <summary>
	/// デバイスの解像度を見て、カメラのサイズを自動調整
	/// </summary>
	public static void AdjustCamera()
	{
		// 基準とする解像度
		Vector2 baseResolution = new Vector2(Screen.width, Screen.height);
		
		// 調整後の orthographicSize 求める
		float size = baseResolution.y / baseResolution.x * 640;

        // Example: a 1080x1920 screen gives 1920/1080*640 ≈ 1137.8, while a 1024x768 screen gives
        // 480, which is raised to 960.
        if(size < 960)
        {
            size = 960;
        }

		// 算出した orthographicSize を上書き
		Camera.main.orthographicSize = size / 2;
        Camera.main.transform.position = new Vector3(0, 0, -10);
	}

}
