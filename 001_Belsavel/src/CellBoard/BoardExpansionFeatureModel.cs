/*
 * Holds no state and reads everything from shared singletons: the board for completion records and
 * valid rectangles, and the expansion list for definitions. It decides which expansions border the
 * current board and whether an expansion may be started. Starting and finishing raise the static
 * events. A grant runs start, then a call that adds a record, then finish, because starting does
 * not record anything.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Expansion;
using Belsavel.Core.GameContext;

namespace Belsavel.CellBoard
{
    public class BoardExpansionFeatureModel : IExpansionFeatureDatasource
    {
        /// <summary>
        /// Static events, so every listener hears them no matter which model instance raised them;
        /// FinishUserExpansion raises OnExpansionAdded and StartUserExpansion raises
        /// OnExpansionStarted.
        /// </summary>
        public static S8Event<int> OnExpansionAdded = new S8Event<int>();
        public static S8Event<int> OnExpansionStarted = new S8Event<int>();

        protected SharedBoard BoardModel { get { return GameContextModel<BoardMessage, SharedBoard>.Instance; } }
        protected SharedExpansionList ExpansionListModel { get { return GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance; } }
        protected UserInfo UserModel { get { return GameContextModel<IUserInfoMessage, UserInfo>.Instance; } }

		protected IntRect BoundingRect                       { get { return BoardModel.BoundingRect; } }

        public UserExpansionDictionaryMessage UserExpansions { get { return BoardModel.UserExpansions; } }
        public GroundMessage Ground                          { get { return BoardModel.Ground; } }

        public int NumUserExpansions()
		{
			return UserExpansions.data.Count;
		}

        /// <summary>
        /// Returns null when the dictionary or its data is missing, as well as when no record
        /// exists.
        /// </summary>
        public UserExpansionMessage UserExpansion(int expansionId)
        {
            UserExpansionMessage userExpansion = null;
            if (this.UserExpansions != null && this.UserExpansions.data != null)
            {
                this.UserExpansions.data.TryGetValue(expansionId, out userExpansion);
            }
            return userExpansion;
        }

        public void AddUserExpansion(UserExpansionMessage expansion)
        {
            // Throws ArgumentException when a record for this expansionId is already present.
            this.UserExpansions.data.Add(expansion.expansionId, expansion);
        }

        /// <summary>
        /// Lists each expansion that is not disabled, not marked never-sign, not completed by the
        /// user, and adjacent to the board or to a completed expansion.
        /// </summary>
        public List<IExpansionMessage> AdjacentExpansions()
        {
            List <IExpansionMessage> adjacentExpansions = new List<IExpansionMessage>();

            foreach(IExpansionMessage expansion in ExpansionListModel.Expansions)
            {
                // We never want to show expansions that are disabled AND are marked "never show a sign"
                if (expansion.BaseExpansion.IsDisabled() || expansion.BaseExpansion.NeverHasSign()) { continue; }
                UserExpansionMessage userExpansion = this.UserExpansion(expansion.BaseExpansion.expansionId);
                if(UserExpansionNotFinished(userExpansion) && IsAdjacentExpansion(expansion))
                {
                    adjacentExpansions.Add(expansion);
                }
            }

            return adjacentExpansions;
        }

        public virtual bool IsAdjacentExpansion(IExpansionMessage expansion)
        {
            if (expansion == null || (expansion.BaseExpansion.IsDisabled() || expansion.BaseExpansion.IsLocked()))
            {
                return false;
            }
            
            // The valid rectangles are the board area plus the completed expansions, so a new
            // expansion becomes adjacent once a neighbour has been completed.
            List<IntRect> validRects = BoardModel.ValidBoundingRects;
            IntRect rect = expansion.BaseExpansion.GetIntBoundingRect();
            for (int i = 0; i < validRects.Count; i++)
            {
                if (rect.Adjacent(validRects[i]))
                {
                    return true;
                }
            }
            return false;
        }

        protected virtual bool UserExpansionNotFinished(UserExpansionMessage userExpansion)
        {
            return (userExpansion == null || !userExpansion.IsComplete());
        }

        public virtual bool CanStartUserExpansion(int expansionId)
        {
            // Any existing record blocks a start, whatever state that record is in.
            if (this.UserExpansions.data.ContainsKey(expansionId)) { return false; }
            return true;
        }

        public virtual bool StartUserExpansion(int expansionId)
        {
            // The quest broadcast runs before OnExpansionStarted. No record is added here, so the
            // caller must add one.
            if (!CanStartUserExpansion(expansionId))
            {
                return false;
            }

            // Handle notifying quests.
            this.BroadcastExpansionStartedForQuests(expansionId);
            OnExpansionStarted.Invoke(expansionId);
            return true;
        }
        
        public virtual void FinishUserExpansion(int expansionId, int groundTileId)
		{
			// Only raises the event; records and ground are left unchanged by this base version.
			OnExpansionAdded.Invoke(expansionId);
		}
		
		protected virtual void BroadcastExpansionStartedForQuests(int expansionId) {}
    }
}
