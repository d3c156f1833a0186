/*
 * Plays a frame-by-frame animation on a UI Image, loading each named texture in a coroutine and
 * turning it into a sprite. Initialize must be called first: it hides the image, fills the sprite
 * cache with nulls and starts loading. Update then advances frames by elapsed time and pauses
 * whenever the frame it lands on has not loaded yet, showing the image once that slot is filled.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Png sequence.
    /// </summary>
    public class PngSequence : MonoBehaviour
    {
        private List<string> _imageNames;
        /// <summary>
        /// Same length and order as _imageNames; a null entry means that frame has not loaded yet.
        /// </summary>
        private List<Sprite> _cachedSprites;
        private Image _image;
        private float _frameRate;
        private int _currentImageIndex;

        /// <summary>
        /// True while Update waits for the current frame's sprite; it starts true so the first
        /// frame appears as soon as it loads.
        /// </summary>
        private bool _waitingForFrameToLoad;
        private float _lastFrameTime;

        private Vector2 _defaultCenter = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Initialize the sequence
        /// </summary>
        /// <param name="frameRate">The rate at which we should cycle through the png images</param>
        /// <param name="imageNames">List of png file names used in the sequence. The list will be empty if the png's cant be loaded</param>
        /// <param name="image">The target image component to be modified</param>
        public void Initialize(float frameRate, List<string> imageNames, Image image)
        {
            _frameRate = frameRate;
            _imageNames = imageNames;
            _image = image;
            _currentImageIndex = 0;
            _lastFrameTime = Time.time;
            _waitingForFrameToLoad = true;
            _image.enabled = false;

            // With no names, no cache is built and Update returns early, so the image stays
            // hidden.
            if (_imageNames == null || _imageNames.IsEmpty())
                return;
                
            _cachedSprites = new List<Sprite>(_imageNames.Count);
            for (int i = 0; i < _imageNames.Count; i++)
                _cachedSprites.Add(null);

            StartCoroutine(LoadSprites());
        }

        /// <summary>
        /// Update the sequence.
        /// </summary>
        public void Update()
        {
            if (_imageNames == null || _imageNames.Count == 0)
                return;

            if (_waitingForFrameToLoad)
            {
                if (_cachedSprites[_currentImageIndex] == null)
                    return;
                    
                LoadSpriteForCurrentFrame();
                return;
            }

            // Example: frameRate 10 and 0.35 s since the last shown frame give 3 elapsed frames;
            // from index 8 of 10 the next index wraps to 1.
            int elapsedFrames = (int)Math.Floor((Time.time - _lastFrameTime) * _frameRate);
            int nextImageIndex = (_currentImageIndex + elapsedFrames) % _imageNames.Count;
            
            // _lastFrameTime resets only when a frame is shown, so fractional leftover time is
            // dropped at each step.
            if (nextImageIndex != _currentImageIndex)
            {
                _currentImageIndex = nextImageIndex;
                if (_cachedSprites[nextImageIndex] == null)
                {
                    // The new index is kept, and the waiting branch above shows it once its slot
                    // is filled.
                    _waitingForFrameToLoad = true;
                    return;
                }
                LoadSpriteForCurrentFrame();
            }
        }

        /// <summary>
        /// Loads the sprite for current frame.
        /// </summary>
        private void LoadSpriteForCurrentFrame()
        {
            _image.enabled = true;
            _image.sprite = _cachedSprites[_currentImageIndex];
            // Restarting the timer here means time spent waiting for a load does not skip frames.
            _lastFrameTime = Time.time;
            _waitingForFrameToLoad = false;
        }

        private IEnumerator LoadSprites()
        {
            for (int i = 0; i < _cachedSprites.Count; i++)
            {
                // Frames load one at a time in list order, waiting on each unfinished request
                // before the next.
                AssetLoadRequest textureRequest = AssetManager.Instance.LoadAsset(_imageNames[i], null, true);
                if (!textureRequest.IsFinished)
                    yield return StartCoroutine(textureRequest);

                Texture2D loadedTexture = textureRequest.Asset<Texture2D>();
                _cachedSprites[i] = Sprite.Create(loadedTexture, new Rect(0, 0, loadedTexture.width, loadedTexture.height), _defaultCenter);
            }
        }
    }
}
