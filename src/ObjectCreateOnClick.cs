/*
 * Each click on the required collider spawns the selected topping prefab at the clicked world
 * point, parents it under the object named Collect, then raises ActionDownEvent.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class ObjectCreateOnClick : MonoBehaviour
{

    public event System.Action ActionMoveEvent;
    public event System.Action ActionDownEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 tapPoint;
    public GameObject[] topping1;

    void OnMouseDown()
    {
        tapPoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.
            mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // toppingSelect counts from 1, so selection 1 uses topping1[0]; the spawn's z is forced to
        // 0.
        GameObject topping = Instantiate(topping1[GameManager.Instance.toppingSelect - 1], new Vector3(tapPoint.x, tapPoint.y, 0), Quaternion.identity);
        topping.transform.parent = GameObject.Find("Collect").transform;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

}
