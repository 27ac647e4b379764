// Stands in for 2D Toolkit's tk2dSprite and tk2dClippedSprite: plain holders of the sprite name and clip rectangle.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}
