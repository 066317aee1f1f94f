using UnityEngine;
using DG.Tweening;

/// <summary>
/// Scene2's drag. Let go within reach of the bowl, an item starts its step and the drag removes
/// itself, so nothing is added twice; let go anywhere else, it goes back to where it was picked up.
/// On the bowl itself it pours: the bowl tilts and pours while held, and tilts back when let go.
/// </summary>
public class Drag : Drag2
{
    private Vector3 startPos;

    protected override void OnMouseDown()
    {
        base.OnMouseDown();
        startPos = transform.position;
        if (name == "Bowl")
        {
            // ParticleColliding ends the pour with the opposite turn and the move back to oldPos.
            GameManager.Instance.oldPos = transform.localPosition;
            transform.Rotate(new Vector3(0, 0, 75));
            GameObject.Find("FlavorParticle").GetComponent<ParticleSystem>().Play();
            GameObject.Find("LiquidPour").GetComponent<AudioSource>().Play();
        }
    }

    protected override void OnMouseUp()
    {
        if (name == "Bowl")
        {
            transform.Rotate(new Vector3(0, 0, -75));
            GameObject.Find("FlavorParticle").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("LiquidPour").GetComponent<AudioSource>().Stop();
            transform.DOLocalMove(GameManager.Instance.oldPos, 0.2f);
            return;
        }
        if (Vector3.Distance(transform.position, GameObject.Find("Bowl").transform.position) > 1.5f)
        {
            transform.position = startPos;
            return;
        }
        Scene2 scene = Camera.main.GetComponent<Scene2>();
        switch (name)
        {
            case "Item1":
                scene.MilkAdded();
                break;
            case "Item2":
                scene.AddFlour();
                break;
            case "Item3":
                scene.AddAlmond();
                break;
            case "Item4":
                scene.AddSuger();
                break;
            case "Item5":
                scene.AddConfecSuger();
                break;
            case "Mixer":
                scene.Mixing();
                break;
            case "ColorBotle":
                scene.DropAddsOfColor();
                break;
            case "Mixer2":
                scene.Mixer2Mixing();
                break;
        }
        Destroy(this);
    }
}
