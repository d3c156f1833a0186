/*
 * Plain data for configuring one storage collection item view: item id, thumbnail, amount, badge
 * image and types, a delete button flag and a delegate. The string fields and the badge set
 * default to null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class StorageCollectionItemViewConfig
    {
	    public bool ShowDeleteButton = false;
        public int ItemId = 0;
        public string Thumbnail;
        public int Amount = 0;
        public string WorldEventBadgeImageName;
        public HashSet<StorageCollectionItemView.BadgeType> BadgeTypes;
        public IStorageCollectionItemViewDelegate Delegate = null;
    }
}
