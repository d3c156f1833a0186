/*
 * Checks that DragThroughButton ignores the one click that ends a drag: after OnBeginDrag the next
 * OnPointerClick fires no listener, and the click after that presses the button once.
 */
using Belsavel.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class DragThroughButtonTests
    {
        [Fact]
        public void ClickEndingADragDoesNotPressTheButton()
        {
            EngineLoop.Reset();
            var button = new GameObject("Button", typeof(RectTransform)).AddComponent<DragThroughButton>();
            int presses = 0;
            button.onClick.AddListener(() => presses++);
            // One PointerEventData is used for the drag and both clicks, so they all come from the
            // same pointer.
            var pointer = new PointerEventData(null);

            button.OnBeginDrag(pointer);
            button.OnPointerClick(pointer);
            Assert.Equal(0, presses);

            button.OnPointerClick(pointer);
            Assert.Equal(1, presses);
        }
    }
}
