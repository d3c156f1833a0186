/*
 * Fades the object out through a CanvasGroup, which it finds or adds, and then destroys the
 * GameObject. Each frame lowers alpha by fadeSpeed times deltaTime, so with the default speed of 4
 * a fade from full alpha takes about 0.25 s.
 */
using System.Collections;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class FadeOutAndSelfDestruct : MonoBehaviour
    {
        public float fadeSpeed = 4f;

        private CanvasGroup _canvasGroup;

        private void Start()
        {
            _canvasGroup = this.GetOrAddComponent<CanvasGroup>();
            StartCoroutine(FadeAndDestroy());
        }

        private IEnumerator FadeAndDestroy()
        {
            while (_canvasGroup.alpha > 0f)
            {
                _canvasGroup.alpha -= fadeSpeed * Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            
            Destroy(this.gameObject);
        }
    }
}
