// Stand-in for Unity's UI (UnityEngine.UI Text and Image).
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = Color.white;
        [NonSerialized] float fadeFrom, fadeTo, fadeStart, fadeLength;

        // Each call starts a new fade from the alpha the color has now.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = color.a;
            fadeTo = alpha;
            fadeStart = Time.time;
            fadeLength = duration;
            if (duration <= 0) color.a = alpha;
        }

        void Update()
        {
            if (fadeLength <= 0 || color.a == fadeTo) return;
            float t = Math.Min((Time.time - fadeStart) / fadeLength, 1);
            color.a = fadeFrom + (fadeTo - fadeFrom) * t;
        }
    }
}
