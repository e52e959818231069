/*
 * Shows or hides the menu by switching its own game object on or off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour
{
    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void CloseMenuDialog()
    {
        this.gameObject.SetActive(false);
    }

    public void MoveToTitle()
    {
        // The menu is hidden before the title scene is requested.
        CloseMenuDialog();
        Application.LoadLevel("title");
    }
}
