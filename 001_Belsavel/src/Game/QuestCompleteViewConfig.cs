/*
 * Plain holder of a title, a reward message and a controller, with no behaviour.
 */
namespace Belsavel.Game
{
public class QuestCompleteViewConfig
{
	public string title;
	public RewardViewMessage message;
	public QuestCompleteViewController controller;
}
}
