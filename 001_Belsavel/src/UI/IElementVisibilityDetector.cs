/*
 * Works out element visibility against a boundary. The elements container and the visibility
 * boundary are write-only inputs. The layout and visibility dirty flags can be read and set, and
 * two int arrays expose visibility and its change after UpdateElementsVisibility.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public interface IElementVisibilityDetector
    {
        RectTransform ElementsContainer
        {
            set;
        }

        RectTransform VisibilityBoundary
        {
            set;
        }

        bool IsLayoutDirty
        {
            get;
            set;
        }

        bool IsVisibilityDirty
        {
            get;
            set;
        }

        int[] ElementsVisibility
        {
            get;
        }

        int[] ElementsVisibilityDelta
        {
            get;
        }

        void UpdateElementsVisibility();
    }
}
