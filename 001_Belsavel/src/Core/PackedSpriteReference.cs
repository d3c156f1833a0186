/*
 * Holds a serialized array of sprites and, from Awake on, serves them by sprite name through a
 * dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
	public class PackedSpriteReference : MonoBehaviour
	{
		[SerializeField, ReadOnly]
		private Sprite[] _sprites;

		private Dictionary<string, Sprite> _spriteDictionary = new Dictionary<string, Sprite>();

		void Awake()
		{
			int count = _sprites.Length;
			for (int i = 0; i < count; ++i)
			{
				// When several sprites share a name, the first one in the array wins.
				if (_spriteDictionary.ContainsKey(_sprites[i].name))
				{
					continue;
				}
				_spriteDictionary.Add(_sprites[i].name, _sprites[i]);
			}
		}

		public Sprite GetPackedSpriteReference(string spriteName)
		{
			Sprite foundSprite = null;
			_spriteDictionary.TryGetValue(spriteName, out foundSprite);
			return foundSprite;
		}
	}
}
