/*
 * The moment this object wakes, it sends the game back to the "title" scene.
 */
using UnityEngine;

public class GameClearController : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        Application.LoadLevel("title");
    }

}
