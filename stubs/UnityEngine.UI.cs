// Stand-in for Unity's UI (namespace UnityEngine.UI), not Unity itself: Text, Button and Image with
// the members that src/ calls. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour
    {
        // The alpha the image is drawn with; the host may set where it starts.
        public float alpha = 1;
        float fromAlpha, toAlpha, duration, elapsed;
        bool ignoresTimeScale;

        // Moves alpha to the target over the duration, in unscaled time when asked.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fromAlpha = this.alpha;
            toAlpha = alpha;
            this.duration = duration;
            elapsed = 0;
            ignoresTimeScale = ignoreTimeScale;
        }
        void Update()
        {
            if (elapsed >= duration)
                return;
            elapsed += ignoresTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            alpha = Mathf.Lerp(fromAlpha, toAlpha, elapsed / duration);
        }
    }
}
