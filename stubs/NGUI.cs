// Replacement for the NGUI widgets that the scripts use: a label's text, a slider's value and an alpha
// tween. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

/// <summary>The slider's value runs from 0 to 1.</summary>
public class UISlider : MonoBehaviour
{
    public float sliderValue;
}

/// <summary>Fades its object's alpha from where it is to a target over a duration of scaled time.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float alpha = 1f;
    float from, to, duration, elapsed;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.from = tween.alpha;
        tween.to = alpha;
        tween.duration = duration;
        tween.elapsed = 0f;
        if (duration <= 0f) tween.alpha = alpha;
        return tween;
    }

    void Update()
    {
        if (elapsed >= duration) return;
        elapsed += Time.deltaTime;
        alpha = from + (to - from) * System.Math.Min(elapsed / duration, 1f);
    }
}
