// Stand-in for LeanTween's LTRect (no registry serves LeanTween): a rect that LeanTween could animate;
// here it only holds the rect it is made with.
using UnityEngine;

public class LTRect
{
    public Rect rect;

    public LTRect(float x, float y, float width, float height)
    {
        rect = new Rect(x, y, width, height);
    }
}
