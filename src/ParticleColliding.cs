/*
 * Fills six sprites named Fill1 to Fill6 by growing each one a little whenever a particle hits it.
 * When all six have grown past full size, Update finishes the pour a single time. It disables
 * dragging and tilts the Bowl, stops the flavor particles and returns the Bowl to
 * GameManager.Instance.oldPos. It also slides NextBtn into view and stops the pouring sound. Scene
 * objects are looked up by name on each use, so they must exist under exactly these names.
 */
using UnityEngine;
using DG.Tweening;

public class ParticleColliding : MonoBehaviour
{
    /// <summary>
    /// Each value is the current scale of one Fill sprite, starting at 0 in Start and raised only
    /// by OnParticleCollision.
    /// </summary>
    private float scaleValue1;
    private float scaleValue2;
    private float scaleValue3;
    private float scaleValue4;
    private float scaleValue5;
    private float scaleValue6;

    /// <summary>
    /// Latches the completion branch so the bowl rotation and the tweens run once, even though the
    /// scale condition stays true on later frames.
    /// </summary>
    private bool Complete;


    void Start()
    {
        scaleValue1 = 0;
        scaleValue2 = 0;
        scaleValue3 = 0;
        scaleValue4 = 0;
        scaleValue5 = 0;
        scaleValue6 = 0;

        Complete = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Each value grows 0.01 per hit from 0, so a sprite needs roughly a hundred collisions to
        // pass 1.0.
        if (scaleValue1 > 1.0f && scaleValue2 > 1.0f && scaleValue3 > 1.0f && scaleValue4 > 1.0f && scaleValue5 > 1.0f && scaleValue6 > 1.0f && Complete == false)
        {
            Complete = true;
            // Removing the Drag component stops the player from moving the Bowl after the fill is
            // done.
            Destroy(GameObject.Find("Bowl").GetComponent<Drag>());
            GameObject.Find("Bowl").transform.Rotate(new Vector3(0, 0, -75));

            // The bowl is sent back to its stored position only while the particles are still
            // playing, and in the same step they are stopped.
            if (GameObject.Find("FlavorParticle").GetComponent<ParticleSystem>().isPlaying == true)
            {
                GameObject.Find("FlavorParticle").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Bowl").transform.DOLocalMove(GameManager.Instance.oldPos, 0.2f);
            }

            // Moves the next button to local x = 4 over one second.
            GameObject.Find("NextBtn").transform.DOLocalMoveX(4, 1);

            if (GameObject.Find("LiquidPour").GetComponent<AudioSource>().isPlaying == true)
            {
                GameObject.Find("LiquidPour").GetComponent<AudioSource>().Stop();
            }
        }
    }
    void OnParticleCollision(GameObject other)
    {
        // Collisions with any object whose name is not one of the six Fill names are ignored.
        switch (other.name)
        {
            case "Fill1":
                // Growth stops once the value reaches 1.1, so the sprite never grows much past
                // full size while particles keep hitting it.
                if (scaleValue1 < 1.1f)
                {
                    scaleValue1 += 0.01f;
                    // The z scale is set to 0 because only x and y matter for the 2D sprite.
                    other.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(scaleValue1, scaleValue1, 0);
                }
                    break;
            case "Fill2":
                if (scaleValue2 < 1.1f)
                {
                    scaleValue2 += 0.01f;
                    other.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(scaleValue2, scaleValue2, 0);
                }
                break;
            case "Fill3":
                if (scaleValue3 < 1.1f)
                {
                    scaleValue3 += 0.01f;
                    other.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(scaleValue3, scaleValue3, 0);
                }
                    break;
            case "Fill4":
                if (scaleValue4 < 1.1f)
                {
                    scaleValue4 += 0.01f;
                    other.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(scaleValue4, scaleValue4, 0);
                }
                    break;
            case "Fill5":
                if (scaleValue5 < 1.1f)
                {
                    scaleValue5 += 0.01f;
                    other.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(scaleValue5, scaleValue5, 0);
                }
                    break;
            case "Fill6":
                if (scaleValue6 < 1.1f)
                {
                    scaleValue6 += 0.01f;
                    other.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(scaleValue6, scaleValue6, 0);
                }
                    break;
        }
    }
}
