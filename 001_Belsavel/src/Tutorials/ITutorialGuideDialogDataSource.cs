/*
 * Content for a tutorial guide dialog: character image name, text, and the speech bubble's offset,
 * direction and anchor.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials
{
	public interface ITutorialGuideDialogDataSource
	{
		string CharacterImageName { get; }
		string DialogText { get; }
		Vector3 BubbleOffset { get; }
		Direction BubbleDirection { get; }
		Anchor BubbleAnchor { get; }
	}
}
