// Stand-in for the UI widget package: labels, sprites, the slider and the panel tweens, each a
// component of an object. A tween only records which way its panel last went: forward is in,
// reverse is out.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    private string shown;

    public string text
    {
        get => shown;
        set
        {
            Engine.Change(this, "text", $"{gameObject.name}: {shown}", $"{gameObject.name}: {value}");
            shown = value;
        }
    }
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UITweener : MonoBehaviour
{
    public bool forward;

    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);

    private void Play(bool way)
    {
        Engine.Change(this, "way", null, gameObject.name + (way ? " in" : " out"));
        forward = way;
    }
}

public class TweenAlpha : UITweener { }
public class TweenPosition : UITweener { }
public class TweenScale : UITweener { }
