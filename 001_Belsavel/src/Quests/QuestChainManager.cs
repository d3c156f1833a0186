/*
 * Groups quests into QuestChain objects by ChainName. A chain is created when its name first
 * appears, and quests with no chain name are skipped. ValidateChains drops every chain that fails
 * validation, including chains with only one quest, so running it before a chain's quests are all
 * added would remove that chain. NamedQuestChain returns null for unknown or removed names.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Quests
{
	public class QuestChainManager
	{
		public QuestChainManager ()
		{
			_questChains = new Dictionary<string, QuestChain>();
		}
		
		public void AddQuest( IQuest quest )
		{
			if ( string.IsNullOrEmpty( quest.ChainName ) )
			{
				return;
			}
			
			QuestChain namedQuestChain = null;
			if ( !_questChains.TryGetValue( quest.ChainName, out namedQuestChain  ) )
			{
				_questChains[quest.ChainName] = new QuestChain();
				namedQuestChain = _questChains[quest.ChainName];
			}
			
			namedQuestChain.InsertQuest( quest );				
		}
		
		public QuestChain NamedQuestChain( string chainName )
		{
			QuestChain chain = null;
			if ( chainName != null )
				_questChains.TryGetValue( chainName, out chain );
			return chain;
		}
		
		public void CleanUp()
		{
			_questChains.Clear();
		}
		
		public void ValidateChains()
		{
			List<string> failedChains = new List<string>();
			foreach( var pair in _questChains )
			{
				if ( !pair.Value.ValidateChain() ) {
					failedChains.Add( pair.Key );
				}
			}
			// Removal waits until after the loop, because changing a Dictionary while enumerating
			// it throws.
			for ( int i = 0; i < failedChains.Count; ++i )
			{
				_questChains.Remove( failedChains[i] );
			}
		}
		
		private Dictionary<string, QuestChain> _questChains;
	}
}
