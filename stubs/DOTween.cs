// Stand-in for the DOTween plug-in (not DOTween itself): Transform.DOJump and DOLocalJump, which
// move to the end point over the duration in arcs of the given height on scaled time and land
// exactly.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Returns nothing and ignores snapping, unlike DOTween, where DOJump returns a Sequence
        /// and snapping rounds the moved values to whole numbers.
        /// </summary>
        public static void DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Jump(target, endValue, jumpPower, numJumps, duration, false);
        }

        public static void DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Jump(target, endValue, jumpPower, numJumps, duration, true);
        }

        static void Jump(Transform target, Vector3 end, float power, int jumps, float duration, bool local)
        {
            JumpTween jump = target.gameObject.AddComponent<JumpTween>();
            jump.start = local ? target.localPosition : target.position;
            jump.end = end;
            jump.power = power;
            jump.jumps = jumps;
            jump.duration = duration;
            jump.local = local;
        }
    }

    class JumpTween : MonoBehaviour
    {
        internal Vector3 start, end;
        internal float power, duration, elapsed;
        internal int jumps;
        internal bool local;

        void Update()
        {
            elapsed += Time.deltaTime;
            float t = duration <= 0f ? 1f : Mathf.Clamp(elapsed / duration, 0f, 1f);
            float arc = t * jumps % 1f;
            Vector3 p = t >= 1f ? end : start + (end - start) * t + new Vector3(0f, power * 4f * arc * (1f - arc), 0f);
            if (local) transform.localPosition = p; else transform.position = p;
            if (t >= 1f) Destroy(this);
        }
    }
}
