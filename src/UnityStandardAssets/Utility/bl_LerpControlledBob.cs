/*
 * Moves an offset from zero to BobAmount and back over two BobDuration phases, and callers read it
 * through Offset while DoBobCycle runs as a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    [Serializable]
    public class bl_LerpControlledBob
    {
        public float BobDuration;
        public float BobAmount;

        private float m_Offset = 0f;


        // provides the offset that can be used
        public float Offset()
        {
            return m_Offset;
        }


        public IEnumerator DoBobCycle()
        {
            // make the camera move down slightly
            float t = 0f;
            while (t < BobDuration)
            {
                // With duration 0.2 and amount 0.1, t at 0.1 gives 0.05; a duration of 0 skips
                // both loops.
                m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
                t += Time.deltaTime;
                // Each step waits for a fixed update but advances t by Time.deltaTime.
                yield return new WaitForFixedUpdate();
            }

            // make it move back to neutral
            t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
            // The last step can stop short of zero, so the offset is reset here.
            m_Offset = 0f;
        }
    }
}
