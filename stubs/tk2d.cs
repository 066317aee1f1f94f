// Stand-in for 2D Toolkit's sprites: there is no art, so a sprite is the name it was set to.
using UnityEngine;

public class tk2dSprite : Component
{
    public string spriteName;
    public Vector3 scale = new Vector3(1, 1, 1);
    public Color color = new Color(1, 1, 1, 1);

    public void SetSprite(string sprite)
    {
        spriteName = sprite;
    }
}

public class tk2dSpriteAnimator : Component
{
    public bool Playing;

    public void Play()
    {
        Playing = true;
    }
}
