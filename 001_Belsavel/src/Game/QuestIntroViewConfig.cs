/*
 * Carries a title, intro message and owning controller to an intro view.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
public class QuestIntroViewConfig
{
	public string title;
	public IntroViewMessage message;
	public QuestIntroViewController controller;
}
}
