/*
 * Tracks the left, centre and right move buttons and the place index each one leads to.
 * initMoveBtns hides all three and sets every target to -1. Each Set method shows its button and
 * stores the index of the given place object in GamesceneController.places, or hides the button
 * when given null. GamesceneController's tap handlers read these indexes when a button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveBtnController : MonoBehaviour {
    public Button leftBtn;
    public Button centerBtn;
    public Button rightBtn;
    public GameObject leftBtnObj;
    public GameObject centerBtnObj;
    public GameObject rightBtnObj;
    public int leftMovePlaceNo;
    public int centerMovePlaceNo;
    public int rightMovePlaceNo;

    public void initMoveBtns()
    {
        // -1 means no destination until a Set call fills it in.
        leftMovePlaceNo = -1;
        centerMovePlaceNo = -1;
        rightMovePlaceNo = -1;

        leftBtnObj = GameObject.Find("MoveBtnLeft");
        centerBtnObj = GameObject.Find("MoveBtnCenter");
        rightBtnObj = GameObject.Find("MoveBtnRight");
        // A button is hidden only when its named scene object is found; otherwise its visibility
        // stays as it was.
        if(leftBtnObj != null)
        {
            // Deactivates the GameObject that carries the button's CanvasRenderer, hiding the
            // whole button.
            leftBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
        if (centerBtnObj != null)
        {
            centerBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
        if (rightBtnObj != null)
        {
            rightBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
    }

    public void SetLeftMovePlaceNo(GameObject _obj)
    {
        if (_obj != null)
        {
            leftBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(true);
            leftMovePlaceNo = SearchPlaceNo(_obj);

        }
        else
        {
            // On null the target is left unchanged, which is still -1 right after initMoveBtns.
            leftBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
    }

    public void SetCenterMovePlaceNo(GameObject _obj)
    {

        if (_obj != null)
        {
            centerBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(true);
            centerMovePlaceNo = SearchPlaceNo(_obj);
        }
        else
        {
            centerBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }

    }

    public void SetRightMovePlaceNo(GameObject _obj)
    {
        if (_obj != null)
        {
            rightBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(true);
            rightMovePlaceNo = SearchPlaceNo(_obj);
        }
        else
        {
            rightBtn.GetComponent<CanvasRenderer>().gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the position of _obj in GamesceneController.places, or -1 when _obj is null or not
    /// listed.
    /// </summary>
    private int SearchPlaceNo(GameObject _obj)
    {
        int searchedNo = -1;

        if (_obj != null)
        {
            // The scene controller is looked up by name on each loop check and comparison.
            for (int i = 0; i < GameObject.Find("GamesceneController").GetComponent<GamesceneController>().places.Length; i++)
            {
                if (GameObject.Find("GamesceneController").GetComponent<GamesceneController>().places[i] == _obj)
                {
                    searchedNo = i;
                    break;
                }
            }
        }

        return searchedNo;
    }
}
