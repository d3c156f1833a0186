/*
 * Animates the Light on this GameObject every frame: a value ping-pongs between about 0 and 1,
 * blends the light's color from color1 to color2, and drives a small rotation whose direction
 * follows the ramp.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Core
{
    public class FiddleWithLight : MonoBehaviour
    {

        // Constants
        private const float PI = 3.14159f;

        [SerializeField]
        private Color color1;
        [SerializeField]
        private Color color2;
        [SerializeField]
        private Vector3 angle1;
        [SerializeField]
        private Vector3 angle2;

        private Light _lightRef;
        private float interp;
        private bool up = true;

        private void Awake()
        {
            _lightRef = gameObject.GetComponent<Light>();
        }

        void Update()
        {
            // The ramp moves 0.008 per frame and is not scaled by time, so one sweep from 0 past 1
            // takes about 125 frames.
            if (up)
                interp += .008f;
            else
                interp -= .008f;

            if (interp > 1 && up)
                up = false;
            else if (interp < 0 && !up)
                up = true;

            // Only red, green and blue are blended; alpha stays at the zero that a new Color
            // starts with.
            Color color = new Color();
            color.r = Mathf.Lerp(color1.r, color2.r, interp);
            color.g = Mathf.Lerp(color1.g, color2.g, interp);
            color.b = Mathf.Lerp(color1.b, color2.b, interp);

            _lightRef.color = color;

            // The step size grows with interp; on the way down, steps of similar size turn the
            // other way.
            if (up)
                _lightRef.transform.Rotate(interp * .2f, interp * .4f, interp * .4f);
            else
                _lightRef.transform.Rotate(-interp * .2f, -interp * .4f, -interp * .4f);


        }
    }
}
