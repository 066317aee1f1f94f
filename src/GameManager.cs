using UnityEngine;

/// <summary>
/// Game-wide state that lasts across scenes: the chosen flavour and topping, and where the bowl goes
/// back to after pouring.
/// </summary>
public class GameManager
{
    public static GameManager Instance = new GameManager();

    public int FlavourSelect;
    // 1-based; ObjectCreateOnClick subtracts 1 to index its prefab array.
    public int toppingSelect = 1;
    public Vector3 oldPos;
}
