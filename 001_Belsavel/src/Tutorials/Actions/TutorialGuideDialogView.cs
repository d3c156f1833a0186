using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Tutorials.Actions
{
    /// <summary>
    /// The guide character with its speech bubble. The bubble is anchored and offset as the data
    /// source says, and points toward the side its direction names (west, north, south, east).
    /// </summary>
    public class TutorialGuideDialogView : MonoBehaviour, IConfigurable<ITutorialGuideDialogDataSource>
    {
        [SerializeField] private Image _characterImage;
        [SerializeField] private FontController _dialogText;
        [SerializeField] private RectTransform _bubble;
        [SerializeField] private GameObject[] _bubblePointers;

        public void Configure(ITutorialGuideDialogDataSource dataSource)
        {
            _characterImage.AsyncLoadSprite(dataSource.CharacterImageName);
            _dialogText.text = dataSource.DialogText;

            _bubble.SetAnchor(dataSource.BubbleAnchor);
            _bubble.anchoredPosition = dataSource.BubbleOffset;

            for (int i = 0; i < _bubblePointers.Length; i++)
            {
                _bubblePointers[i].SetActive(i == (int)dataSource.BubbleDirection - (int)Direction.WEST);
            }
        }
    }
}
