using UnityEngine;
using DG.Tweening;

/// <summary>
/// Brings the cookie made in the earlier scenes to the middle of the screen, below the buttons.
/// </summary>
public class FinalScene : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("Cookies").transform.DOMove(new Vector3(0, -1, 0), 1f);
    }
}
