/*
 * Shows a player's map marker picture by loading the default image first, then starting a
 * coroutine that downloads the Facebook profile image for the fbuid, with the default also passed
 * along.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Social;

namespace Belsavel.Levels {
	public class LevelsLeaderboardMapItemView : MonoBehaviour, IConfigurable<LevelsLeaderboardMapItemView.Config>
	{
        public Image profileImage;
		
		public void Configure (LevelsLeaderboardMapItemView.Config config)
		{
			profileImage.AsyncLoadSprite(config.defaultImage);
			StartCoroutine(FacebookHelper.Instance.DownloadProfileImageForFbuid(config.fbuid, "large", profileImage, config.defaultImage));
		}
		
		public class Config
		{
			public string fbuid;
			public string defaultImage;
		}
	}
}
