/*
 * Gives quest task kinds value semantics over an int id, so instances built from message ids
 * compare and hash equal to the named static ones. Equality, hashing and the == and != operators
 * all rest on _internalValue, which lets QuestTaskType serve as a dictionary key in
 * QuestTaskFactory and QuestTaskRegistry. The class is marked Serializable so the factory's type
 * map can be written to a binary resource.
 */
using System;

namespace Belsavel.Quests
{
	// enum QuestTaskType
	[Serializable]
	public class QuestTaskType
	{
		/// <summary>
		/// The only state; since equality and hashing rest on it, it must stay fixed while an
		/// instance is used as a dictionary key.
		/// </summary>
		protected int _internalValue;
		
		/// <summary>
		/// Any int is accepted, so ids without a named static still work as keys, and new
		/// QuestTaskType(424) equals QuestTaskSubmitOrder.
		/// </summary>
		public QuestTaskType(int value)
		{
			_internalValue = value;
		}
		
		/// <summary>
		/// Only the numbers identify these values, so two statics given the same number would be
		/// indistinguishable.
		/// </summary>
		public static readonly QuestTaskType QuestTaskNone = new QuestTaskType(0);
		public static readonly QuestTaskType QuestTaskItemGain = new QuestTaskType(10);
		public static readonly QuestTaskType QuestTaskItemHave = new QuestTaskType(11);
		public static readonly QuestTaskType QuestTaskItemPlace = new QuestTaskType(12);
		public static readonly QuestTaskType QuestTaskItemUpgrade = new QuestTaskType(13);
		public static readonly QuestTaskType QuestTaskOnBoardCompleteItemHave = new QuestTaskType(14);
		public static readonly QuestTaskType QuestTaskItemHaveOnce = new QuestTaskType(19);
		
		public static readonly QuestTaskType QuestTaskGiftSend = new QuestTaskType(50);
		public static readonly QuestTaskType QuestTaskGiftReceive = new QuestTaskType(51);
		
		public static readonly QuestTaskType QuestTaskUserFBConnect = new QuestTaskType(62);
		
		public static readonly QuestTaskType QuestTaskHaveExp = new QuestTaskType(63);
		
		public static readonly QuestTaskType QuestTaskExpandBlock = new QuestTaskType(81);
		public static readonly QuestTaskType QuestTaskExpandHave = new QuestTaskType(82);
		public static readonly QuestTaskType QuestTaskExpandOwn = new QuestTaskType(83);
		
		public static readonly QuestTaskType QuestTaskSpendCoins = new QuestTaskType(100);
		public static readonly QuestTaskType QuestTaskSpendCoinsOnItem = new QuestTaskType(101);
		public static readonly QuestTaskType QuestTaskSpendInventoryItems = new QuestTaskType(102);
		
		public static readonly QuestTaskType QuestTaskInstallBinary = new QuestTaskType(150);
		public static readonly QuestTaskType QuestTaskLevelUpBinary = new QuestTaskType(151);
		public static readonly QuestTaskType QuestTaskLoginBinary = new QuestTaskType(152);
		public static readonly QuestTaskType QuestTaskReachIslandBinary = new QuestTaskType(153);
		
		public static readonly QuestTaskType QuestTaskCompletePuzzleLevelWithRating = new QuestTaskType(224);
		public static readonly QuestTaskType QuestTaskPlayAnyLevel = new QuestTaskType(225);
		
		public static readonly QuestTaskType QuestTaskStartCraft = new QuestTaskType(240);
		public static readonly QuestTaskType QuestTaskHarvestCraft = new QuestTaskType(241);
		
		public static readonly QuestTaskType QuestTaskSubmitOrder = new QuestTaskType(424);
		
		public static readonly QuestTaskType QuestTaskEarnCoins = new QuestTaskType(571);
		public static readonly QuestTaskType QuestTaskCompleteTimedOrder = new QuestTaskType(680);
		public static readonly QuestTaskType QuestTaskCompleteTimedOrderset = new QuestTaskType(681);
		
		public static readonly QuestTaskType QuestTaskDestroyTiles = new QuestTaskType(960);
		public static readonly QuestTaskType QuestTaskDestroyTilesSingleMove = new QuestTaskType(961);
		public static readonly QuestTaskType QuestTaskDestroyTilesAndWin = new QuestTaskType(962);
		public static readonly QuestTaskType QuestTaskHaveStarsOnWorld = new QuestTaskType(966);
		public static readonly QuestTaskType QuestTaskCollectBabies = new QuestTaskType(967);
		
		public static readonly QuestTaskType QuestTaskHarvestGlobalCraftProduct = new QuestTaskType(1205);


		
		/// <summary>
		/// Reference-equal instances match immediately; otherwise two instances are equal when
		/// their ids match.
		/// </summary>
		public override bool Equals(object rhs)
		{
			if (object.ReferenceEquals(this, rhs)) 
				return true;
			
			if (rhs == null)
				return false;
			
			return _internalValue == ((QuestTaskType)rhs)._internalValue;
		}
		
		/// <summary>
		/// Returns the id itself, consistent with Equals, so equal ids share a hash bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return _internalValue;
		}
		
		/// <summary>
		/// Returns the raw id; new QuestTaskType(GetIntValue()) equals the original instance.
		/// </summary>
		public int GetIntValue()
		{
			return _internalValue;
		}
		
		public static bool operator ==(QuestTaskType lhs, QuestTaskType rhs)
		{
			// Null operands are handled before Equals is called on the left operand.
			return object.Equals(lhs, rhs);
		}
		
		/// <summary>
		/// Defined through == so the two operators always agree.
		/// </summary>
		public static bool operator !=(QuestTaskType lhs, QuestTaskType rhs)
		{
			return !(lhs == rhs);
		}
	}
}
