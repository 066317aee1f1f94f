/*
 * Runs the baking step. Start skins the six fill and bake sprites with the chosen flavour, slides
 * the oven, mold and hint in, and makes the mold draggable. The public MouldEnter moves the mold
 * into the oven and brings in the clock, whose arrival calls ClockNeedles; that starts a 15 s
 * needle turn, effects and the baked-sprite fade. The needle's end calls OvenOnAfterBake, which
 * brings the mold out and reveals the next button; NextLevel loads the following build scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene3 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The loop runs i = 1 to 6, so objects Fill1..Fill6 and Bake1..Bake6 must exist; flavour
        // 2, for example, gives sprites mold-fill2 and 2-bake.
        for (int i = 1; i < 7; i++)
        {
            GameObject.Find("Fill" + i).GetComponent<tk2dSprite>().SetSprite("mold-fill" + GameManager.Instance.FlavourSelect);
            GameObject.Find("Bake" + i).GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.FlavourSelect + "-bake");

        }

        GameObject.Find("Oven").transform.DOMoveX(1.02f, 0.5f, false).SetEase(Ease.OutBack).SetDelay(1f);
        GameObject.Find("Mold").transform.DOMoveX(-2.191972f, 0.5f, false).SetEase(Ease.OutBack).SetDelay(1.5f);
        GameObject.Find("Hint").transform.DOMove(new Vector3(-2.4f, -0.13f, 0), 0.5f, false).SetEase(Ease.OutBack).SetDelay(1.5f);

        GameObject.Find("Mold").AddComponent<Drag2>();

    }
    // Update is called once per frame
    void Update()
    {

    }
    public void MouldEnter()
    {
        GameObject.Find("Mold").transform.DOMove(new Vector3(0.439f, -0.4927f, 0), 0.5f, false).SetEase(Ease.OutBack).SetDelay(0.2f);
        GameObject.Find("OvenDoor").GetComponent<Renderer>().sortingOrder = 12;
        GameObject.Find("OvenDoor").transform.DOScale(new Vector3(1f, 1f), 1f).SetDelay(1f);
        // OnComplete chains the bake, so ClockNeedles runs only once the clock has waited 1.5 s
        // and moved for 1 s.
        GameObject.Find("Clock").transform.DOMove(new Vector3(-3.2f, 0.5144098f, 0), 1f, false).SetDelay(1.5f).OnComplete(ClockNeedles);
        GameObject.Find("Hint").transform.position = new Vector3(-18.68f, 0.7268218f, 0);


    }
    void ClockNeedles()
    {
        // Adds -270 degrees linearly over 15 s; its completion triggers OvenOnAfterBake, so the
        // bake lasts about 15 s.
        GameObject.Find("ClockNidle").transform.DOLocalRotate(new Vector3(0, 0, -270f), 15f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).OnComplete(OvenOnAfterBake);
        GameObject.Find("OvenParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("ClockWithBake").GetComponent<AudioSource>().Play();
        // Background music is paused only if playing and is started again at the end of
        // OvenOnAfterBake.
        if (GameObject.Find("MainBgSound").GetComponent<AudioSource>().isPlaying == true)
        {
            GameObject.Find("MainBgSound").GetComponent<AudioSource>().Pause();
        }
        StartCoroutine(ShowCake());
    }
    IEnumerator ShowCake()
    {
        yield return new WaitForSeconds(2);
        for (int i = 1; i < 7; i++)
        {
            float alpha = 0;
            // Alpha rises by 0.01 per step until it passes 1.01, about 101 steps per sprite, and
            // each wait lasts at least a frame, so the six sprites fade in one after another
            // rather than together.
            while (alpha < 1.01f)
            {
                GameObject.Find("Bake" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alpha);
                yield return new WaitForSeconds(0.002f);
                alpha += 0.01f;

            }
        }
    }
    void OvenOnAfterBake()
    {
        GameObject.Find("Clock").transform.DOShakeRotation(1f, 30f, 10, 20, true);
        GameObject.Find("FinalParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("OvenDoor").transform.DOScale(new Vector3(-1, 1f), 0.5f).SetDelay(1f);
        GameObject.Find("Mold").transform.DOMove(new Vector3(0.06711864f, -1.671537f, 0f), 0.5f, false).SetEase(Ease.OutBack).SetDelay(1.5f);
        GameObject.Find("Mold").transform.DOScale(new Vector3(1.2f, 1.2f, 0), 0.5f).SetDelay(1.5f);
        GameObject.Find("Clock").transform.DOMove(new Vector3(-13.2f, 0.5144098f, 0), 1f, false).SetDelay(1f);
        GameObject.Find("NextBtn").transform.DOLocalMoveX(4f, 1, false).SetDelay(3);
        GameObject.Find("MainBgSound").GetComponent<AudioSource>().Play();
    }

    void NextLevel()
    {
        StartCoroutine(NextBtn());
    }
    IEnumerator NextBtn()
    {
        GameObject.Find("GoodJob").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);


        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
    }



}
