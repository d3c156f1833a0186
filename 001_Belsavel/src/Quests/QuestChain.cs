using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	public class QuestChain
	{
		private const string kFeatureName = "Quests";
		
		public QuestChain ()
		{
			_questChainList = new List<IQuest>();
			_unparentedQuests = new HashSet<IQuest>();
			_isValidChain = true;
		}

		public IQuest FirstQuest
		{
			get { return _questChainList.GetFirst<IQuest>(); }
		}
		
		public IQuest FinalQuest
		{
			get { return _questChainList.GetLast<IQuest>(); }
		}
		
		public int ChainQuestLength
		{
			get { return _questChainList.Count; }
		}
		
		public long ChainQuestTimeRemaining
		{
			// These chain-level values come from the final quest, so they throw on an empty chain,
			// including one cleared by validation.
			get { return FinalQuest.GetTimeRemaining(); }
		}
		
		public bool ChainExpired
		{
			get { return FinalQuest.IsExpired; }
		}
		
		public int ChainRewardItemId
		{
			get { return FinalQuest.GetData().rewardItemId; }
		}
		
		public int ChainRewardUnlockCraftId
		{
			get { return FinalQuest.GetData().rewardUnlockCraftId; }
		}
		
		public int FinalChainExpirationRewardCost
		{
			get { return FinalQuest.GetData().expirationRewardFavorCost; }
		}
		
		public IQuest GetQuestByIndex( int index )
		{
			if ( index < 0 || index >= ChainQuestLength )
			{
				// An out-of-range index returns a NullQuest rather than null or an exception.
				return new NullQuest();
			}
			
			return _questChainList[index];
		}
		
		/// <summary>
		/// Insert an quest into the correct chain position
		/// </summary>
		public void InsertQuest( IQuest insertedQuest )
		{
			// if the chain is already invalid, don't bother with adding quests
			if ( !_isValidChain )
			{
				return;
			}
		
			// A single multi-parent quest poisons the whole chain for good. Later inserts are
			// ignored and validation fails.
			if ( insertedQuest.HasMultipleParents )
			{
				_isValidChain = false;
				_questChainList.Clear();
				return;
			}

			int parentIndex = _questChainList.FindIndex( delegate( IQuest quest ) { return insertedQuest.IsMyParent(quest.Id); } );
			// FindIndex returns -1 when no parent is in the list, so the index becomes 0 and the
			// quest is placed at the head as an orphan.
			++parentIndex; // insert after the parent
			
			// If the quest doesn't have a parent, it's an orphan.
			if ( parentIndex == 0 )
			{
				_unparentedQuests.Add(insertedQuest);
			}
			_questChainList.Insert(parentIndex, insertedQuest);

			// are my kids sitting uncomfortably in the quest list?
			IQuest kidInWrongSpot = null;
			// At most one orphan child is moved behind the new quest. This relies on the
			// single-parent chain shape, where each quest has only one child.
			foreach( IQuest unclejr in _unparentedQuests )
			{
				if ( unclejr.IsMyParent( insertedQuest.Id ) )
				{
					_questChainList.Remove( unclejr );
					// The child goes into the slot right after the new quest.
					// Example: [C] after inserting P gives [P, C].
					_questChainList.Insert( _questChainList.IndexOf( insertedQuest ) + 1, unclejr );
					kidInWrongSpot = unclejr;
					break;
				}
			}
			if ( kidInWrongSpot != null )
				_unparentedQuests.Remove( kidInWrongSpot );
		}
		
		public int IndexInChainQuest( IQuest findQuest )
		{
			return _questChainList.IndexOf( findQuest );
		}
		
		public int IndexInChainQuest( int findQuestId )
		{
			return _questChainList.FindIndex( delegate(IQuest quest) { return quest.Id == findQuestId; } );
		}
		
		public bool ValidateChain()
		{
			
			if ( !_isValidChain )
			{
				return false;
			}
			
			// if our first quest doesn't have any kids, then there's nothing here at all
			if ( _questChainList.Count <= 1 )
				return false;
			
			for ( int i = 1; i < _questChainList.Count; ++i )
			{
				int myParent = _questChainList[i-1].Id;
				// Every quest must name the quest just before it as a parent. Any break clears the
				// chain and marks it invalid for good.
				if ( !_questChainList[i].IsMyParent( myParent ) )
				{
					_isValidChain = false;
					_questChainList.Clear();
					return false;
				}
			}
			return true;
		}
		
		private List<IQuest> _questChainList;
		private bool _isValidChain;
		private HashSet<IQuest> _unparentedQuests;
	}
}
