// Stand-in for the standard assets' follow camera (UnityStandardAssets.Utility.SmoothFollow): it
// keeps the target that it follows.
namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Transform target;

        public void setTarget(UnityEngine.Transform target)
        {
            this.target = target;
        }
    }
}
