/*
 * Runs the cream and topping choice screen: Start sets the bottom sprite from the saved flavour
 * and prepares an interstitial ad. CreamBtnCall and TopBtnCall each open a dialogue whose pager
 * shows one of up to four option objects, driven by the shared btnValue; the Next and Back methods
 * keep that index between 1 and 4. FlavourSelection and FlavourSelection2 apply the picked sprite
 * and close their dialogue. Once both dialogues have been opened, Update slides in the next button
 * a single time, and NextLevel carries Cookie into the next build scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class Scene3_2 : MonoBehaviour
{
    public GameObject[] flavourSet, flavourSet2;
    /// <summary>
    /// Current page, 1 to 4, shared by both dialogues; each open call resets it to 1.
    /// </summary>
    int btnValue;

    // Use this for initialization
    bool Click1, Click2, ClickAll;
    void Start()
    {
        GameObject.Find("Bottom").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.FlavourSelect + ".bottom");
        Click1 = false;
        Click2 = false;
        ClickAll = false;
        AdsHandler.Instance.InitializeAdmobInterstitial();

    }

    // Update is called once per frame
    void Update()
    {
        // Fires after both CreamBtnCall and TopBtnCall have run, in either order; setting ClickAll
        // stops the tween from being restarted every frame.
        if (Click1 && Click2 && !ClickAll)
        {
            GameObject.Find("NextBtn").transform.DOLocalMoveX(4f, 1, false).SetDelay(2);
            ClickAll = true;
        }
    }
    void CreamBtnCall()
    {
        btnValue = 1;
        // Shows only the first option, matching btnValue = 1.
        for (int i = 0; i < flavourSet.Length; i++)
        {
            flavourSet[i].SetActive(i == 0);
        }

        // Moves the other dialogue off-screen quickly so only one is visible.
        GameObject.Find("Dailouge2").transform.DOLocalMoveX(-10, 0.1f, false).SetEase(Ease.OutBounce);

        CallOut();
    }
    void CallOut()
    {

        GameObject.Find("Dailouge1").transform.DOLocalMoveX(0, 1f, false).SetEase(Ease.OutBounce);
        GameObject.Find("MovePop").GetComponent<AudioSource>().Play();
        Click1 = true;
    }
    void DailougeNext()
    {
        // The bound of 4 matches the four switch cases: from page 2, Next hides every option and
        // shows flavourSet[2]; on page 4 it does nothing.
        if (btnValue < 4)
        {
            btnValue++;
            for (int i = 0; i < flavourSet.Length; i++)
            {
                flavourSet[i].SetActive(false);
            }

            switch (btnValue)
            {
                case 1:
                    flavourSet[0].SetActive(true);
                    break;
                case 2:
                    flavourSet[1].SetActive(true);
                    break;
                case 3:
                    flavourSet[2].SetActive(true);
                    break;
                case 4:
                    flavourSet[3].SetActive(true);
                    break;

            }
        }
    }
    void DailougeBack()
    {
        // Back on page 1 does nothing, so the index never drops below the first option.
        if (btnValue > 1)
        {
            btnValue--;
            for (int i = 0; i < flavourSet.Length; i++)
            {
                flavourSet[i].SetActive(false);
            }

            switch (btnValue)
            {
                case 1:
                    flavourSet[0].SetActive(true);
                    break;
                case 2:
                    flavourSet[1].SetActive(true);
                    break;
                case 3:
                    flavourSet[2].SetActive(true);
                    break;
                case 4:
                    flavourSet[3].SetActive(true);
                    break;

            }
        }
    }
    void FlavourSelection(int select)
    {
        // The sprite name is the number plus .cream, so select 3 gives 3.cream.
        GameObject.Find("Cream").GetComponent<tk2dSprite>().SetSprite(select + ".cream");

        GameObject.Find("Dailouge1").transform.DOLocalMoveX(-10, 0.3f, false).SetEase(Ease.InExpo);
        GameObject.Find("PopSelcetion").GetComponent<AudioSource>().Play();

        GameObject.Find("Cream").transform.DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.OutBack);
        GameObject.Find("StarParticle").GetComponent<ParticleSystem>().Play();

    }

    void TopBtnCall()
    {
        btnValue = 1;
        for (int i = 0; i < flavourSet2.Length; i++)
        {
            flavourSet2[i].SetActive(i == 0);
        }

        // The first dialogue leaves after 0.1 s while the second waits 1 s before arriving, so
        // they barely overlap.
        GameObject.Find("Dailouge1").transform.DOLocalMoveX(-10, 1f, false).SetDelay(0.1f).SetEase(Ease.InExpo);

        CallOut2();
    }
    void CallOut2()
    {

        GameObject.Find("Dailouge2").transform.DOLocalMoveX(0, 1f, false).SetDelay(1).SetEase(Ease.OutBounce);
        // The pop sound starts 0.5 s in, during the dialogue's 1 s delay.
        GameObject.Find("MovePop").GetComponent<AudioSource>().PlayDelayed(0.5f);
        Click2 = true;
    }
    void DailougeNext2()
    {
        if (btnValue < 4)
        {
            btnValue++;
            for (int i = 0; i < flavourSet.Length; i++)
            {
                flavourSet2[i].SetActive(false);
            }

            switch (btnValue)
            {
                case 1:
                    flavourSet2[0].SetActive(true);
                    break;
                case 2:
                    flavourSet2[1].SetActive(true);
                    break;
                case 3:
                    flavourSet2[2].SetActive(true);
                    break;
                case 4:
                    flavourSet2[3].SetActive(true);
                    break;

            }
        }
    }
    void DailougeBack2()
    {
        if (btnValue > 1)
        {
            btnValue--;
            for (int i = 0; i < flavourSet.Length; i++)
            {
                flavourSet2[i].SetActive(false);
            }

            switch (btnValue)
            {
                case 1:
                    flavourSet2[0].SetActive(true);
                    break;
                case 2:
                    flavourSet2[1].SetActive(true);
                    break;
                case 3:
                    flavourSet2[2].SetActive(true);
                    break;
                case 4:
                    flavourSet2[3].SetActive(true);
                    break;

            }
        }
    }
    void FlavourSelection2(int select)
    {
        GameObject.Find("Top").GetComponent<tk2dSprite>().SetSprite(select + ".top");

        GameObject.Find("Dailouge2").transform.DOLocalMoveX(-10, 0.3f, false).SetEase(Ease.InExpo);
        GameObject.Find("PopSelcetion").GetComponent<AudioSource>().Play();
        GameObject.Find("Top").transform.DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.OutBack);
        GameObject.Find("StarParticle").GetComponent<ParticleSystem>().Play();

    }




    void NextLevel()
    {

        // DONTDestory keeps Cookie alive across the scene load, and from then on Escape returns to
        // scene 0.
        GameObject.Find("Cookie").AddComponent<DONTDestory>();

        StartCoroutine(NextBtn());

    }

    IEnumerator NextBtn()
    {
        // Particles play, then after 2 s the next build index loads, so index 3 leads to 4.
        GameObject.Find("FinalParticle").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(2);


        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + 1);
    }


}
