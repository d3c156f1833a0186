using UnityEngine;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	/// <summary>
	/// During the loading screen, there may be quest criterion that rely on things like user level,
	/// which requires UserInfo to be loaded first. This class updates the quests after UserInfo is updated.
	/// </summary>
	public class QuestUserLevelListener : MonoBehaviour
	{
		private void Awake()
		{
			UserInfo.OnUserInfoChanged += this.HandleOnUserInfoChanged;
		}

		private void OnDestroy()
		{
			UserInfo.OnUserInfoChanged -= this.HandleOnUserInfoChanged;
		}

		/// <summary>
		/// A level change reruns the quest map update; an experience change feeds HaveExp tasks.
		/// </summary>
		private void HandleOnUserInfoChanged(UserInfo.UserInfoKeyType keyUpdated)
		{
			if ( keyUpdated == UserInfo.UserInfoKeyType.Level)
			{
				QuestManager.Instance.PostQuestMapUpdate();
			}

			if(keyUpdated == UserInfo.UserInfoKeyType.Experience)
			{
				// Broadcasts the full current total, not the gain, because HaveExp tasks set
				// progress to it.
				EventManager.Broadcast<HaveExpEvent>(new HaveExpEvent(UserInfo.Instance.Experience));
			}
		}
	}
}
