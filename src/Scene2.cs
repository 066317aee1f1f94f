/*
 * Runs a scripted recipe scene built from DOTween tweens, particles and sounds. Each pour step
 * snaps an item into place, tilts it, grows a layer, and in that layer's OnComplete callback
 * brings in the next item with a Drag component attached, so the steps chain in a fixed order:
 * milk, flour, almond, sugar, confectioner's sugar, mixer. A flavour choice is stored in
 * GameManager.Instance.FlavourSelect, a 1-based number that picks colours and sprite names. The
 * colour bottle, second mixer, mould and bowl then follow the same callback chain. Every object is
 * looked up by name with GameObject.Find on each use, so the scene must contain objects with
 * exactly these names.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Scene2 : MonoBehaviour
{
    /// <summary>
    /// Waypoints for the stirring motion, shared by both Mixing and Mixer2Mixing.
    /// </summary>
    public Vector3[] movePath;
    /// <summary>
    /// Pages of flavour buttons; only the page matching btnValue (1 to 4) is active, using index
    /// btnValue - 1.
    /// </summary>
    public GameObject[] flavourSet;
    /// <summary>
    /// Indexed by FlavourSelect - 1, so flavour 3 uses element 2; it needs one entry per selectable
    /// flavour.
    /// </summary>
    public Color[] myFrlovurColor;
    /// <summary>
    /// Ad icons for the locked flavours: reward[0] to reward[5] match flavours 6 to 11.
    /// </summary>
    public GameObject[] reward;
    /// <summary>
    /// Current flavour page number, kept between 1 and 4 by DailougeNext and DailougeBack.
    /// </summary>
    private int btnValue;
    void Start()
    {
        // Starts the intro tween chain: ItemsIN, then BackItems, then FirstActivity.
        ItemsIN();
        ResetValue();
        AdsIconCheck();

    }
    private void ResetValue()
    {
        // Page 1 is the first flavour page, which matches the lower bound used by DailougeBack.
        btnValue = 1;

    }
    void SelectionBtnActivity()
    {
        // Sprite names are built from the flavour number, so flavour 7 looks for "7-color" here
        // and "bowl-7" for the dots below.
        GameObject.Find("ColorBotle").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.FlavourSelect + "-color");
        // Slides the dialogue out first; the bottle follows half a second later and gets a Drag
        // component so it can be moved to the bowl.
        GameObject.Find("Dailouge").transform.DOLocalMoveX(-10,1).SetDelay(1).SetEase(Ease.InExpo);
        GameObject.Find("ColorBotle").transform.DOLocalMoveX(3.51f, 1).SetDelay(1.5f).SetEase(Ease.OutBack);
        GameObject.Find("ColorBotle").AddComponent<Drag>();
        for (int i = 0; i < GameObject.Find("DotSet").transform.childCount; i++)
        {
            GameObject.Find("DotSet").transform.GetChild(i).transform.gameObject.GetComponent<tk2dSprite>().SetSprite("bowl-"+GameManager.Instance.FlavourSelect);
               }
        GameObject.Find("PopSelcetion").GetComponent<AudioSource>().Play();
        GameObject.Find("StarParticle").GetComponent<ParticleSystem>().Play();




    }
    void FlavourSelcetionReward()
    {
        // Only flavours 6 to 11 have a case; any other value falls through with no action.
        // PlayerPrefs.GetInt returns 0 for a missing key, so a flavour counts as unlocked only if
        // its key holds exactly 1.
        switch (GameManager.Instance.FlavourSelect)
        {
            case 6:
                if(PlayerPrefs.GetInt("Flavour6")==1)
                {
                    SelectionBtnActivity();
                }
                else
                {
                    new AdManager().ShowAd("rewardedVideoZone");
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Flavour7") == 1)
                {
                    SelectionBtnActivity();
                }
                else
                {
                    new AdManager().ShowAd("rewardedVideoZone");
                }
                break;
            case 8:
                if (PlayerPrefs.GetInt("Flavour8") == 1)
                {
                    SelectionBtnActivity();
                }
                else
                {
                    new AdManager().ShowAd("rewardedVideoZone");
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("Flavour9") == 1)
                {
                    SelectionBtnActivity();
                }
                else
                {
                    new AdManager().ShowAd("rewardedVideoZone");
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("Flavour10") == 1)
                {
                    SelectionBtnActivity();
                }
                else
                {
                    new AdManager().ShowAd("rewardedVideoZone");
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("Flavour11") == 1)
                {
                    SelectionBtnActivity();
                }
                else
                {
                    new AdManager().ShowAd("rewardedVideoZone");
                }
                break;
        }
    }
    /// <summary>
    /// Hides the ad icon of each flavour whose PlayerPrefs key is 1; icons for locked flavours stay
    /// as the scene set them.
    /// </summary>
    public void AdsIconCheck()
    {
        
        if(PlayerPrefs.GetInt("Flavour6")==1)
        {
            reward[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Flavour7") == 1)
        {
            reward[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Flavour8") == 1)
        {
            reward[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Flavour9") == 1)
        {
            reward[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Flavour10") == 1)
        {
            reward[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Flavour11") == 1)
        {
            reward[5].SetActive(false);
        }
    }
    void Update()
    {
       
    }

    /// <summary>
    /// Staggers the entrances by half a second: items start at 1, 1.5, 2, 2.5 and 3 s, and the bowl
    /// starts at 3.5 s. Each move lasts 0.5 s, so BackItems runs at about 4 s.
    /// </summary>
    void ItemsIN()
    {

        GameObject.Find("Item1").transform.DOMoveX(-3.498346f, 0.5f).SetEase(Ease.OutBack).SetDelay(1f);
        GameObject.Find("Item2").transform.DOMoveX(-2.539751f, 0.5f).SetEase(Ease.OutBack).SetDelay(1.5f);
        GameObject.Find("Item3").transform.DOMoveX(-1.213919f, 0.5f).SetEase(Ease.OutBack).SetDelay(2f);
        GameObject.Find("Item4").transform.DOMoveX(-1.447889f, 0.5f).SetEase(Ease.OutBack).SetDelay(2.5f);
        GameObject.Find("Item5").transform.DOMoveX(-0.072918f, 0.5f).SetEase(Ease.OutBack).SetDelay(3f);
        GameObject.Find("Bowl").transform.DOMoveX(2.713098f, 0.5f).SetEase(Ease.OutBack).SetDelay(3.5f).OnComplete(BackItems);




      



    }
    /// <summary>
    /// Item1 stays in view as the first ingredient, while Items 2 to 5 move out to x = -8 one by
    /// one. The bowl's move, which starts at 2.5 s and ends about 3 s later, triggers
    /// FirstActivity.
    /// </summary>
    void BackItems()
    {
        GameObject.Find("Item2").transform.DOMoveX(-8f, 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
        GameObject.Find("Item3").transform.DOMoveX(-8f, 0.5f).SetEase(Ease.OutBack).SetDelay(1f);
        GameObject.Find("Item4").transform.DOMoveX(-8f, 0.5f).SetEase(Ease.OutBack).SetDelay(1.5f);
        GameObject.Find("Item5").transform.DOMoveX(-8f, 0.5f).SetEase(Ease.OutBack).SetDelay(2f);
        GameObject.Find("Bowl").transform.DOMoveX(1.59f, 0.5f).SetEase(Ease.OutBack).SetDelay(2.5f).OnComplete(FirstActivity);



       


    }
    /// <summary>
    /// Makes only Item1 draggable and slides the hint in, which starts the user-driven part of the
    /// chain.
    /// </summary>
    void FirstActivity()
    {
        GameObject.Find("Item1").AddComponent<Drag>();
        GameObject.Find("Hint").transform.DOMoveX(-3.68f, 0.5f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Snaps the carton to the fixed pour point over the bowl. It adds -55 degrees over 1 s, then
    /// turns to an absolute -90 over the next 3 s. The sound starts at 1 s to match the pour. The
    /// milk layer grows from 3 s to 5 s, and then MilkBack runs.
    /// </summary>
    public void MilkAdded()
    {
        GameObject.Find("Item1").transform.position = new Vector3(-0.4781787f, 1.389219f, 0);
        GameObject.Find("Item1").transform.DOLocalRotate(new Vector3(0, 0, -55), 1, RotateMode.LocalAxisAdd);
        GameObject.Find("Item1").transform.DOLocalRotate(new Vector3(0, 0, -90), 3).SetDelay(1);
        GameObject.Find("MilkParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("MilkLayer").transform.DOScale(new Vector3(1, 1, 1), 2).SetEase(Ease.OutBack).SetDelay(3).OnComplete(MilkBack);
        GameObject.Find("MilkpourS").GetComponent<AudioSource>().PlayDelayed(1);
    }

    /// <summary>
    /// Steps are spaced in time: the carton turns back upright at 1 s, leaves at 1.4 s, and Item2
    /// enters at 2 s. Item2 gets its Drag component right away, not at the end of its tween.
    /// </summary>
    void MilkBack()
    {
        GameObject.Find("Item1").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f).SetDelay(1);
        GameObject.Find("Item1").transform.DOLocalMoveX(-8, 0.5f).SetDelay(1.4f);
        GameObject.Find("Item2").transform.DOMoveX(-2.539751f, 0.5f).SetEase(Ease.OutBack).SetDelay(2);
        GameObject.Find("Item2").AddComponent<Drag>();
        GameObject.Find("MilkpourS").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Follows the same timing as MilkAdded, but for flour and the flour layer; FlorBack is chained
    /// on completion.
    /// </summary>
    public void AddFlour()
    {
        GameObject.Find("Item2").transform.position = new Vector3(-0.4781787f, 1.389219f, 0);
        GameObject.Find("Item2").transform.DOLocalRotate(new Vector3(0, 0, -55), 1, RotateMode.LocalAxisAdd);
        GameObject.Find("Item2").transform.DOLocalRotate(new Vector3(0, 0, -90), 3).SetDelay(1);
        GameObject.Find("FlorParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("FlorLayer").transform.DOScale(new Vector3(1, 1, 1), 2).SetEase(Ease.OutBack).SetDelay(3).OnComplete(FlorBack);
        GameObject.Find("PourFlor").GetComponent<AudioSource>().PlayDelayed(1);
    }

    /// <summary>
    /// Hands the turn to Item3 in the same way MilkBack hands it to Item2.
    /// </summary>
    void FlorBack()
    {
        GameObject.Find("Item2").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f).SetDelay(1);
        GameObject.Find("Item2").transform.DOLocalMoveX(-8, 0.5f).SetDelay(1.4f);
        GameObject.Find("Item3").transform.DOMoveX(-2.539751f, 0.5f).SetEase(Ease.OutBack).SetDelay(2);
        GameObject.Find("Item3").AddComponent<Drag>();
        GameObject.Find("PourFlor").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Here the first rotation has no LocalAxisAdd, so it turns to an absolute -55 instead of
    /// adding to the current angle. If FlorLayer is already full size from AddFlour, its scale
    /// tween changes nothing visible and mainly delays AlmondBack by 5 s.
    /// </summary>
    public void AddAlmond()
    {
        GameObject.Find("Item3").transform.position = new Vector3(-0.4781787f, 1.389219f, 0);
        GameObject.Find("Item3").transform.DOLocalRotate(new Vector3(0, 0, -55), 1);
        GameObject.Find("Item3").transform.DOLocalRotate(new Vector3(0, 0, -90), 3).SetDelay(1);
        GameObject.Find("AlmondParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("FlorLayer").transform.DOScale(new Vector3(1, 1, 1), 2).SetEase(Ease.OutBack).SetDelay(3).OnComplete(AlmondBack);
        GameObject.Find("PourFlor").GetComponent<AudioSource>().PlayDelayed(1);
        StartCoroutine(showAlmond());
    }
    /// <summary>
    /// Waits 2 s, then turns on each child of AlmondSet 0.1 s apart; for example, 10 almonds take
    /// about 1 more second.
    /// </summary>
    IEnumerator showAlmond()
    {
        yield return new WaitForSeconds(2);
        for(int i=0;i< GameObject.Find("AlmondSet").transform.childCount;i++)
        {
            GameObject.Find("AlmondSet").transform.GetChild(i).transform.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Hands the turn to Item4, and stops the flour pour sound that AddAlmond reused.
    /// </summary>
    void AlmondBack()
    {
        GameObject.Find("Item3").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f).SetDelay(1);
        GameObject.Find("Item3").transform.DOLocalMoveX(-8, 0.5f).SetDelay(1.4f);
        GameObject.Find("Item4").transform.DOMoveX(-2.539751f, 0.5f).SetEase(Ease.OutBack).SetDelay(2);
        GameObject.Find("Item4").AddComponent<Drag>();
        GameObject.Find("PourFlor").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Three sugar particle systems play at once. The FlorLayer tween again sets when SugerBack
    /// runs, about 5 s later.
    /// </summary>
    public void AddSuger()
    {
        GameObject.Find("Item4").transform.position = new Vector3(-0.4781787f, 1.389219f, 0);
        GameObject.Find("Item4").transform.DOLocalRotate(new Vector3(0, 0, -55), 1, RotateMode.LocalAxisAdd);
        GameObject.Find("Item4").transform.DOLocalRotate(new Vector3(0, 0, -90), 3).SetDelay(1);
        GameObject.Find("SugerParticle1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("SugerParticle2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("SugerParticle3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("FlorLayer").transform.DOScale(new Vector3(1, 1, 1), 2).SetEase(Ease.OutBack).SetDelay(3).OnComplete(SugerBack);
        GameObject.Find("PowderPour").GetComponent<AudioSource>().PlayDelayed(1);
    }
    /// <summary>
    /// Hands the turn to Item5 and stops the powder sound.
    /// </summary>
    void SugerBack()
    {
        GameObject.Find("Item4").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f).SetDelay(1);
        GameObject.Find("Item4").transform.DOLocalMoveX(-8, 0.5f).SetDelay(1.4f);
        GameObject.Find("Item5").transform.DOMoveX(-2.539751f, 0.5f).SetEase(Ease.OutBack).SetDelay(2);
        GameObject.Find("Item5").AddComponent<Drag>();
        GameObject.Find("PowderPour").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Last ingredient; its callback, ConfecSugerBack, moves on to mixing.
    /// </summary>
    public void AddConfecSuger()
    {
        GameObject.Find("Item5").transform.position = new Vector3(-0.4781787f, 1.389219f, 0);
        GameObject.Find("Item5").transform.DOLocalRotate(new Vector3(0, 0, -55), 1, RotateMode.LocalAxisAdd);
        GameObject.Find("Item5").transform.DOLocalRotate(new Vector3(0, 0, -90), 3).SetDelay(1);
        GameObject.Find("ConefecSugerParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("FlorLayer").transform.DOScale(new Vector3(1, 1, 1), 2).SetEase(Ease.OutBack).SetDelay(3).OnComplete(ConfecSugerBack);
        GameObject.Find("PowderPour").GetComponent<AudioSource>().PlayDelayed(1);
    }
    /// <summary>
    /// Centres the bowl at x = 0 and brings in the mixer, which is made draggable; the mixer and
    /// bowl move at the same time, both at 2 s.
    /// </summary>
    void ConfecSugerBack()
    {
        GameObject.Find("Item5").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.3f).SetDelay(1);
        GameObject.Find("Item5").transform.DOLocalMoveX(-8f, 0.5f).SetDelay(1.4f);
        GameObject.Find("Bowl").transform.DOMoveX(0, 0.5f).SetEase(Ease.OutBack).SetDelay(2);
        GameObject.Find("Mixer").transform.DOMoveX(-2.539751f, 0.5f).SetEase(Ease.OutBack).SetDelay(2);
        GameObject.Find("Mixer").AddComponent<Drag>();
        GameObject.Find("PowderPour").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Sends the mixer along movePath in 5 s with linear segments, PathMode.Ignore and a path
    /// resolution of 5. The milk layer starts its animation, and the flour layer shrinks to nothing
    /// between 1 s and 3 s, as if blended in.
    /// </summary>
    public void Mixing()
    {
        GameObject.Find("Mixer").transform.DOPath(movePath, 5, PathType.Linear, PathMode.Ignore, 5).OnComplete(MixinBowl);
        GameObject.Find("MilkLayer").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("FlorLayer").transform.DOScale(new Vector3(0, 0, 0), 2).SetDelay(1).SetEase(Ease.OutBack);
        GameObject.Find("Mixing in Bowl").GetComponent<AudioSource>().PlayDelayed(1);
    }
    /// <summary>
    /// Swaps in the used-mixer sprite and sends it off to the right; CallOut runs once it has left.
    /// </summary>
    void MixinBowl()
    {
        GameObject.Find("Mixer").transform.DOMoveX(8.539751f, 0.5f).SetEase(Ease.OutBack).SetDelay(1).OnComplete(CallOut);
        GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-after");
        GameObject.Find("Mixing in Bowl").GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Brings the dialogue back to x = 0 with a bounce, which shows the flavour choice.
    /// </summary>
    void CallOut()
    {
        GameObject.Find("Dailouge").transform.DOLocalMoveX(0, 1).SetEase(Ease.OutBounce).SetDelay(1);
        GameObject.Find("MovePop").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Moves forward one page up to 4. For example, from 2 it becomes 3, all pages are hidden, and
    /// flavourSet[2] is shown; at 4 it does nothing. flavourSet needs at least 4 entries.
    /// </summary>
    void DailougeNext()
    {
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
    /// <summary>
    /// Mirrors DailougeNext, moving back one page down to 1; at 1 nothing changes.
    /// </summary>
    void DailougeBack()
    {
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
    /// <summary>
    /// Stores the choice before branching, because SelectionBtnActivity and DropAddsOfColor read it
    /// back from GameManager. Flavours 1 to 5 go straight in, and higher numbers go through the
    /// unlock check.
    /// </summary>
    void FlavourSelection(int select)
    {
        GameManager.Instance.FlavourSelect = select;
        switch (select)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                SelectionBtnActivity();
                break;
            default:
                FlavourSelcetionReward();
                break;
        }

    }

    /// <summary>
    /// Moves the bottle over the bowl and tilts it to 75 degrees in 1 s, then ColorBotleBack runs.
    /// </summary>
    public void DropAddsOfColor()
    {
        GameObject.Find("ColorBotle").transform.DOLocalMove(new Vector3(1.71f, 1.5f, 0), 1).SetEase(Ease.OutBack);
        GameObject.Find("ColorBotle").transform.DOLocalRotate(new Vector3(0, 0, 75), 1).OnComplete(ColorBotleBack);
        GameObject.Find("ColorParticle").GetComponent<ParticleSystem>().Play();

        // Both particle systems take the colour at FlavourSelect - 1; flavour 1 uses
        // myFrlovurColor[0].
        GameObject.Find("ColorParticle").GetComponent<ParticleSystem>().startColor = myFrlovurColor[GameManager.Instance.FlavourSelect - 1];
        GameObject.Find("FlavorParticle").GetComponent<ParticleSystem>().startColor = myFrlovurColor[GameManager.Instance.FlavourSelect - 1];
        // Sets the bowl colour sprite now; MyColorShow fades it in later, during mixing.
        GameObject.Find("ColorLayer").GetComponent<tk2dSprite>().SetSprite("bowl-" + GameManager.Instance.FlavourSelect);
        // Fills Fill1 to Fill6, a total of six mould cells, using sprite names such as
        // "mold-fill4" for flavour 4.
        for (int i = 1; i <7; i++)
        {
            GameObject.Find("Fill"+i).GetComponent<tk2dSprite>().SetSprite("mold-fill"+ GameManager.Instance.FlavourSelect);
        }



    }
    /// <summary>
    /// Shows the DotSet children 0.2 s apart; five dots take one second.
    /// </summary>
    IEnumerator showDots()
    {
               for (int i = 0; i < GameObject.Find("DotSet").transform.childCount; i++)
        {
            GameObject.Find("DotSet").transform.GetChild(i).transform.gameObject.SetActive(true);
            yield return new WaitForSeconds(.2f);
        }

    }


        /// <summary>
        /// Starts the dots at once, turns the bottle upright at 2.5 s and moves it out to x = 9 at
        /// 3 s; CallMixer2 runs when that move ends.
        /// </summary>
        void ColorBotleBack()
    {
        GameObject.Find("ColorBotle").transform.DOLocalRotate(new Vector3(0, 0, 0), 1).SetDelay(2.5f);
        GameObject.Find("ColorBotle").transform.DOLocalMove(new Vector3(9, 1.5f, 0), 1).SetEase(Ease.OutBack).SetDelay(3f).OnComplete(CallMixer2);
        StartCoroutine(showDots());

        

    }
    /// <summary>
    /// Brings in the second mixer and makes it draggable for the colour-mixing step.
    /// </summary>
    void CallMixer2()
    {
        GameObject.Find("Mixer2").transform.DOMoveX(2.68f, 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Mixer2").AddComponent<Drag>();
    }

    /// <summary>
    /// Uses the same path as the first mixer, and fades in the colour layer alongside it.
    /// </summary>
    public void Mixer2Mixing()
    {
        GameObject.Find("Mixer2").transform.DOPath(movePath, 5, PathType.Linear, PathMode.Ignore, 5).OnComplete(PathComplete);
        GameObject.Find("Mixing in Bowl").GetComponent<AudioSource>().PlayDelayed(1);

        StartCoroutine(MyColorShow());
    }
    /// <summary>
    /// Raises alpha by 0.01 every 0.04 s until it passes 1.01, which takes about 101 steps and 4
    /// seconds. That is close to the 5 s path, so the colour is fully shown before PathComplete.
    /// </summary>
    IEnumerator MyColorShow()
    {
        float alpha = 0;
        while (alpha<1.01f)
        {
            GameObject.Find("ColorLayer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alpha);

            yield return new WaitForSeconds(0.04f);
            alpha =alpha+0.01f;

        }

    }

    /// <summary>
    /// Swaps the sprite and sends the mixer off. The bowl moves aside at 2 s and the mould enters
    /// at 2.3 s; when the mould arrives, the bowl becomes draggable.
    /// </summary>
    void PathComplete()
    {
        GameObject.Find("Mixer2").GetComponent<tk2dSprite>().SetSprite("mixer-after");

        GameObject.Find("Mixer2").transform.DOMoveX(12.68f, 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Bowl").transform.DOMoveX(2.87f, 0.5f).SetEase(Ease.OutBack).SetDelay(2);
        GameObject.Find("Mould").transform.DOMoveX(-1.444556f, 0.5f).SetEase(Ease.OutBack).SetDelay(2.3f).OnComplete(AddDragToBowl);
        GameObject.Find("Mixing in Bowl").GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// The hint jumps to a fixed start and moves toward the mould over 2 s, restarting 3 times, for
    /// a total of about 6 s.
    /// </summary>
    void  AddDragToBowl()
    {
        GameObject.Find("Bowl").AddComponent<Drag>();
        GameObject.Find("Hint").transform.position = new Vector3(2.44f, 0.7268218f, 0f);
        GameObject.Find("Hint").transform.DOMove(new Vector3(-1.34f, 0.3f, 0f), 2).SetLoops(3, LoopType.Restart);
    }
    /// <summary>
    /// Starts the interstitial request and the 2 s celebration together, so the ad request does not
    /// hold up the scene change.
    /// </summary>
    void NextLevel()
    {
        StartCoroutine(NextBtn());
        AdsHandler.Instance.ShowAdmobInterstitial();
      



    }
    IEnumerator NextBtn()
    {
        GameObject.Find("FinalParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("GoodJob").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2);
        // Loads the scene that follows this one in the build order, so a next scene must exist in
        // the build list.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

    }
}
