// Replacement of iTween's RotateTo and RotateBy: a component added to the target that turns it about
// z, by the hash's "z" in degrees, over "time" seconds or at "speed" degrees a second, looping as
// "looptype" or "loop" says.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }
    public enum EaseType { linear }

    private float from, to, time, elapsed;
    private LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Rotate(target, args, false);
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Rotate(target, args, true);
    }

    private static void Rotate(GameObject target, Hashtable args, bool by)
    {
        iTween t = target.AddComponent<iTween>();
        t.from = target.transform.localEulerAngles.z;
        t.to = (by ? t.from : 0) + Convert.ToSingle(args["z"]);
        t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : Math.Abs(t.to - t.from) / Convert.ToSingle(args["speed"]);
        t.loop = (LoopType)(args["looptype"] ?? args["loop"] ?? LoopType.none);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float k = elapsed / time;
        if (loop == LoopType.loop)
            k %= 1;
        else if (loop == LoopType.pingPong)
            k = 1 - Math.Abs(k % 2 - 1);
        else if (k >= 1)
        {
            k = 1;
            Destroy(this);
        }
        Vector3 e = transform.localEulerAngles;
        transform.localEulerAngles = new Vector3(e.x, e.y, from + (to - from) * k);
    }
}
