/*
 * Runs the topping scene: Start slides Container in and moves a carried-over Cookie under Cookies.
 * ItemSelect stores the topping number that ObjectCreateOnClick reads when spawning. Reset clears
 * spawned toppings under Collect, and NextBtn freezes them and carries Cookies into the next
 * scene.
 */
using UnityEngine;
using DG.Tweening;


public class Scene4 : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("Container").transform.DOLocalMove(new Vector3(430f, 0f, 0f), 1f, false).SetEase(Ease.OutBack).SetDelay(0.2f);

        // The null check lets this scene start without a carried-over Cookie.
        if (GameObject.Find("Cookie") != null)
        {
            GameObject.Find("Cookie").transform.SetParent(GameObject.Find("Cookies").transform);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ItemSelect(int select)
    {
        GameManager.Instance.toppingSelect = select;
        GameObject.Find("click").GetComponent<AudioSource>().Play();
    }
    public void Reset()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed and every child
        // is removed.
        for (int i = 0; i < GameObject.Find("Collect").transform.childCount; i++)
        {
            Destroy(GameObject.Find("Collect").transform.GetChild(i).transform.gameObject);
        }
        GameObject.Find("click").GetComponent<AudioSource>().Play();
    }
    public void NextBtn()
    {
        // Removing the spawner and colliders, and Drag2 from each topping, stops new toppings and
        // dragging before Cookies is kept alive.
        Destroy(GameObject.Find("Cookies").GetComponent<ObjectCreateOnClick>());
        Destroy(GameObject.Find("Cookies").GetComponent<BoxCollider>());
        for (int i = 0; i < GameObject.Find("Collect").transform.childCount; i++)
        {

            Destroy(GameObject.Find("Collect").transform.GetChild(i).transform.gameObject.GetComponent<Drag2>());
            Destroy(GameObject.Find("Collect").transform.GetChild(i).transform.gameObject.GetComponent<BoxCollider>());
        }
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        GameObject.Find("Cookies").AddComponent<DONTDestory>();
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
    }
    public event System.Action ActionMoveEvent;
    public event System.Action ActionDownEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject[] topping;
}
