using UnityEngine;

/// <summary>
/// Each tap on the background takes a bite of the carried Cookies, a quarter of the size it had when
/// the scene began; after the fourth nothing of it is seen.
/// </summary>
public class EatScript : MonoBehaviour
{
    private Transform cookies;
    private Vector3 fullSize;
    private int bites;

    void Start()
    {
        cookies = GameObject.Find("Cookies").transform;
        fullSize = cookies.localScale;
    }

    void OnMouseDown()
    {
        if (bites < 4)
        {
            bites++;
            cookies.localScale = fullSize * (1 - bites / 4f);
        }
    }
}
