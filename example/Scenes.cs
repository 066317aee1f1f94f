// The part of the Unity editor's scene files: builds the six scenes by build index, with the objects,
// components and values that the game's scripts look for. No art: a sprite is its name.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Short names for the component types passed to Make.
    /// </summary>
    private static readonly Type Audio = typeof(AudioSource), Particles = typeof(ParticleSystem), Sprite = typeof(tk2dSprite), Collider = typeof(BoxCollider);

    /// <summary>
    /// The array index is the build index. Program.Start loads index 0, so Title must stay first.
    /// </summary>
    public static readonly Action[] All = { Title, Mixing, Baking, CreamAndTopping, Decorating, Eating };

    /// <summary>
    /// The object is parented before its position is set, so x and y are relative to the parent.
    /// Components are added in the order given.
    /// </summary>
    private static GameObject Make(string name, float x, float y, GameObject parent, params Type[] components)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.SetParent(parent.transform);
        g.transform.localPosition = new Vector3(x, y);
        foreach (Type t in components)
            g.AddComponent(t);
        // With no art, a sprite simply takes the object's own name.
        if (g.GetComponent<tk2dSprite>() != null)
            g.GetComponent<tk2dSprite>().SetSprite(name);
        return g;
    }

    /// <summary>
    /// Each name becomes a root object at the origin carrying the one component.
    /// </summary>
    private static void Many(Type component, params string[] names)
    {
        foreach (string name in names)
            Make(name, 0, 0, null, component);
    }

    // The scene's script goes on the Main Camera.
    private static T Camera<T>() where T : Component
    {
        // Program sends commands to Camera.main, and the drag scripts take Scene2 and Scene3 from
        // Camera.main, so each scene's script must be on this object.
        return Make("Main Camera", 0, 0, null, typeof(Camera)).AddComponent<T>();
    }

    private static GameObject[] Pages(GameObject dialog)
    {
        // Four children are made, for example "DailougePage1" to "DailougePage4".
        GameObject[] pages = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            pages[i] = Make(dialog.name + "Page" + (i + 1), 0, 0, dialog);
            // Only the first page starts active. GameObject.Find does not see the other three
            // until they are shown.
            pages[i].SetActive(i == 0);
        }
        return pages;
    }

    private static void Hidden(GameObject set, string name, params Type[] components)
    {
        for (int i = 1; i <= 5; i++)
            Make(name + i, 0.3f * i - 0.9f, 0, set, components).SetActive(false);
    }

    private static void Title()
    {
        Camera<Scene1>();
        Make("Title", 0, 6, null);
        Make("Play", 0.77f, -6, null);
        Make("More", -3, -2.5f, null).AddComponent<ButtonRotation>();
        Make("Policy", 3, -2.5f, null);
        Make("MainBgSound", 0, 0, null, Audio, typeof(DONTDestory));
        Done_BGScroller scroller = Make("Background", 0, 0, null).AddComponent<Done_BGScroller>();
        scroller.scrollSpeed = 2;
        scroller.tileSizeZ = 10;
    }

    private static void Mixing()
    {
        Scene2 scene = Camera<Scene2>();
        scene.movePath = new[] { new Vector3(0.6f, -0.8f), new Vector3(-0.6f, -0.8f), new Vector3(0.6f, -1.2f), new Vector3(-0.6f, -1.2f), new Vector3(0, -1) };
        scene.myFrlovurColor = new Color[11];
        // Eleven colours going from (0, 1, 0.5) at i = 0 to (1, 0, 0.5) at i = 10.
        for (int i = 0; i < 11; i++)
            scene.myFrlovurColor[i] = new Color(i / 10f, 1 - i / 10f, 0.5f, 1);
        GameObject dialog = Make("Dailouge", -10, 0, null);
        scene.flavourSet = Pages(dialog);
        scene.reward = new GameObject[6];
        // Reward6 to Reward11, all children of the dialog.
        for (int i = 0; i < 6; i++)
            scene.reward[i] = Make("Reward" + (i + 6), 0, 0, dialog);
        for (int i = 1; i <= 5; i++)
            Make("Item" + i, -9, -1.5f, null, Collider);
        GameObject bowl = Make("Bowl", 9, -1, null, Collider);
        // The milk and flour layers start at zero scale, so they are not seen.
        Make("MilkLayer", 0, 0, bowl, typeof(tk2dSpriteAnimator)).transform.localScale = new Vector3();
        Make("FlorLayer", 0, 0, bowl).transform.localScale = new Vector3();
        // The colour layer starts fully transparent.
        Make("ColorLayer", 0, 0, bowl, Sprite).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        // Drag starts and stops this particle by name when the bowl pours.
        Make("FlavorParticle", 0, 0, bowl, Particles, typeof(ParticleColliding));
        Hidden(Make("AlmondSet", 0, 0, bowl), "Almond");
        Hidden(Make("DotSet", 0, 0, bowl), "Dot", Sprite);
        // Drag's switch also relies on the names Mixer, Mixer2 and ColorBotle.
        Make("Mixer", -9, -1, null, Sprite, Collider);
        Make("Mixer2", 9, -1, null, Sprite, Collider);
        Make("ColorBotle", 9, 1.5f, null, Sprite, Collider);
        Make("Hint", -9, 0, null);
        Make("NextBtn", 9, -2.5f, null);
        GameObject mould = Make("Mould", -9, -1.5f, null);
        for (int i = 1; i < 7; i++)
            Make("Fill" + i, 0.4f * i - 1.4f, 0, mould, Sprite).GetComponent<tk2dSprite>().scale = new Vector3();
        // The scripts look these up by name, so every name here must be unique among active
        // objects.
        Many(Particles, "MilkParticle", "FlorParticle", "AlmondParticle", "SugerParticle1", "SugerParticle2", "SugerParticle3", "ConefecSugerParticle", "ColorParticle", "StarParticle", "FinalParticle");
        Many(Audio, "MilkpourS", "PourFlor", "PowderPour", "Mixing in Bowl", "MovePop", "PopSelcetion", "LiquidPour", "GoodJob");
    }

    private static void Baking()
    {
        Camera<Scene3>();
        GameObject oven = Make("Oven", 9, -0.5f, null);
        // An x scale of -1 mirrors the door.
        Make("OvenDoor", 0, 0, oven, typeof(Renderer)).transform.localScale = new Vector3(-1, 1, 1);
        // The mould starts 18 units from the oven. Drag2 puts it in only when it is dropped within
        // 1.5 of the oven.
        GameObject mold = Make("Mold", -9, -1.6f, null, Collider);
        for (int i = 1; i < 7; i++)
        {
            Make("Fill" + i, 0.4f * i - 1.4f, 0, mold, Sprite);
            // Each Bake sprite sits over its Fill sprite and starts transparent.
            Make("Bake" + i, 0.4f * i - 1.4f, 0, mold, Sprite).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }
        // The needle is a child of the clock, so it moves with the clock.
        Make("ClockNidle", 0, 0, Make("Clock", -13.2f, 0.51f, null));
        Make("Hint", -9, 0, null);
        Make("NextBtn", 9, -2.5f, null);
        Many(Particles, "OvenParticle", "FinalParticle");
        Many(Audio, "ClockWithBake", "GoodJob");
    }

    private static void CreamAndTopping()
    {
        Scene3_2 scene = Camera<Scene3_2>();
        GameObject cookie = Make("Cookie", 0, -1, null);
        Make("Bottom", 0, 0, cookie, Sprite);
        Make("Cream", 0, 0, cookie, Sprite).transform.localScale = new Vector3();
        Make("Top", 0, 0, cookie, Sprite).transform.localScale = new Vector3();
        // Two dialogs, each with its own four pages, for example "Dailouge1Page1".
        scene.flavourSet = Pages(Make("Dailouge1", -10, 0, null));
        scene.flavourSet2 = Pages(Make("Dailouge2", -10, 0, null));
        Make("NextBtn", 9, -2.5f, null);
        Many(Particles, "StarParticle", "FinalParticle");
        Many(Audio, "MovePop", "PopSelcetion");
    }

    private static void Decorating()
    {
        Camera<Scene4>();
        // The topping panel, in the interface's pixels.
        Make("Container", -430, 0, null);
        GameObject cookies = Make("Cookies", 0, -0.5f, null, typeof(ObjectCreateOnClick));
        Make("Collect", 0, 0, cookies);
        Make("click", 0, 0, null, Audio);
        // Prefabs are kept out of the scene, where Find does not see them.
        GameObject prefabs = Make("Prefabs", 0, 0, null);
        // The prefab root is inactive, but Topping1 to Topping3 are active themselves. A clone
        // made at the root is therefore active and can be found.
        prefabs.SetActive(false);
        ObjectCreateOnClick spawner = cookies.GetComponent<ObjectCreateOnClick>();
        // Indexed by GameManager.toppingSelect minus 1, so the three entries cover choices 1 to 3.
        spawner.topping1 = new GameObject[3];
        for (int i = 0; i < 3; i++)
            spawner.topping1[i] = Make("Topping" + (i + 1), 0, 0, prefabs, Sprite, typeof(Drag2), Collider);
    }

    private static void Eating()
    {
        Camera<Scene5>();
        // TapToEat and Home are placed at the same spot.
        Make("TapToEat", 0, 6, null);
        Make("Replay", -1.56f, 6, null);
        Make("Rate", 1.57f, 6, null);
        Make("Home", 0, 6, null);
        Make("Circle", 0, -1, null);
        // Bg is the only object in this scene with a collider, so it is the only one "down" can
        // press.
        Make("Bg", 0, 0, null, Collider);
    }
}
