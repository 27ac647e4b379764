// Stands in for 2D Toolkit's tk2dSprite and tk2dClippedSprite; nothing draws them here.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public void SetSprite(string name)
    {
    }
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect;
}
