// Stand-in for NGUI's tweens: TweenAlpha moves its value from "from" to "to" over its duration as
// frames pass; nothing draws it.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    public AnimationCurve animationCurve = new AnimationCurve();
    public float value = 1f;
    float elapsed;
    bool playing;

    public void ResetToBeginning()
    {
        elapsed = 0f;
        value = from;
    }

    public void PlayForward()
    {
        playing = true;
    }

    private void Update()
    {
        if (!playing)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = duration > 0f && elapsed < duration ? elapsed / duration : 1f;
        value = from + (to - from) * t;
        playing = t < 1f;
    }
}

public class TweenPosition : MonoBehaviour
{
}
