/*
 * Moves this object's local y in a sine wave while horizontal or vertical axis input is nonzero.
 * When both axes read zero, it resets the phase and snaps y back to midpoint. The phase advances
 * by bobbingSpeed every frame, so the bob rate follows frame rate rather than elapsed time.
 */
using UnityEngine;

namespace MeshMakerNamespace
{
    public class HeadBob : MonoBehaviour
    {

        public float bobbingSpeed = 0.25f;
        public float bobbingAmount = 0.05f;
        public float midpoint = 0.6f;
        /// <summary>
        /// Phase in radians, wrapped by subtracting 2π whenever it exceeds 2π.
        /// </summary>
        float timer;

        // Update is called once per frame
        void Update()
        {
            float waveslice = 0f;
            float horizontal = Input.GetAxis("Horizontal");
            float vertical = Input.GetAxis("Vertical");

            if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0)
            {
                timer = 0.0f;
            }
            else
            {
                // Sampled before advancing, so the first moving frame gives sin(0) = 0 and takes
                // the midpoint branch.
                waveslice = Mathf.Sin(timer);
                timer = timer + bobbingSpeed;
                if (timer > Mathf.PI * 2)
                {
                    timer = timer - (Mathf.PI * 2);
                }
            }
            if (waveslice != 0)
            {
                float translateChange = waveslice * bobbingAmount;
                // Example: axes 0.8 and 0.6 sum to 1.4, clamped to 1, so diagonal input never
                // exceeds full amplitude.
                float totalAxes = Mathf.Clamp(Mathf.Abs(horizontal) + Mathf.Abs(vertical), 0.0f, 1.0f);
                translateChange = totalAxes * translateChange;
                Vector3 localPosition = transform.localPosition;
                // With timeScale 0 the offset vanishes and y stays at midpoint.
                localPosition.y = midpoint + translateChange * Time.timeScale;
                transform.localPosition = localPosition;
            }
            else
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.y = midpoint;
                transform.localPosition = localPosition;
            }
        }
    }
}
