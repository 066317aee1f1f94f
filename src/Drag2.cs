using UnityEngine;

/// <summary>
/// The object follows the pointer while held, keeping the offset from where it was grabbed. Let go
/// within reach of the oven, the mould goes in; anywhere else it stays where it was dropped.
/// </summary>
public class Drag2 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    protected virtual void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    protected void OnMouseDrag()
    {
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)) + offset;
    }

    protected virtual void OnMouseUp()
    {
        // Scene4's toppings carry this too, and there is no oven there.
        GameObject oven = GameObject.Find("Oven");
        if (oven != null && Vector3.Distance(transform.position, oven.transform.position) < 1.5f)
        {
            Camera.main.GetComponent<Scene3>().MouldEnter();
            Destroy(this);
        }
    }
}
