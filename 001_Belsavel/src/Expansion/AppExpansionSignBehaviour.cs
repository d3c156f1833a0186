/*
 * Drives the app's expansion sign: it creates an AppExpansionModel, forwards calls from the UI and
 * state machine behaviours to it, and keeps animator parameters in step with game state. Storage
 * and coin changes refresh whether the part and coin requirements are met. Population and city
 * hall level changes refresh whether the expansion can unlock. Event subscriptions taken in Awake
 * are released in OnDestroy. Setup sets the fertilized flag and computes both requirement flags,
 * so it must run before those animator parameters are valid.
 */
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.Game;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Expansion
{
	public class AppExpansionSignBehaviour : ExpansionSignBehaviour
	{
		protected override void Awake ()
		{
			base.Awake ();
			gameObject.GetOrAddComponent<CenterCameraOnSelect> ();
			CellBoard.BoardStorageManager.OnStorageChanged += HandleOnStorageChanged;
			AppItemSummaries.OnPopulationChanged += HandleOnPopulationChanged;
			AppUserInfo.OnAppUserInfoChanged += HandleOnAppUserInfoChanged;
			LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleOnUserCurrencyChanged;
		}
		
		protected override void OnDestroy ()
		{
			CellBoard.BoardStorageManager.OnStorageChanged -= HandleOnStorageChanged;
			AppItemSummaries.OnPopulationChanged -= HandleOnPopulationChanged;
			AppUserInfo.OnAppUserInfoChanged -= HandleOnAppUserInfoChanged;
			LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleOnUserCurrencyChanged;
			base.OnDestroy ();
		}
		
		protected override void LoadExpansionModel (IExpansionFeatureDatasource datasource)
		{
			// The model is created here, and the AppExpansionModel property casts back to this
			// type.
			ExpansionModel = new AppExpansionModel (ExpansionMessage, datasource);
		}
		
		#region implemented abstract members of ExpansionSignBehaviour
		
		protected override string AnimatorControllerName {
			get {
				return "AppExpansionStateMachine";
			}
		}
		
		#endregion
		
		public AppExpansionModel AppExpansionModel {
			get {
				return (AppExpansionModel)ExpansionModel;
			}
		}
		
		public int RequiredPopulation {
			get {
				return AppExpansionModel.RequiredPopulation;
			}
		}
		
		public int RequiredCityHallLevel {
			get {
				return AppExpansionModel.RequiredCityHallLevel;
			}
		}
		
		public int ExpansionNumber {
			get {
				return ExpansionModel.NumUserExpansions;
			}
		}
		
		public ConstructablePartList ExpansionItems {
			get {
				return AppExpansionModel.ExpansionItems;
			}
		}
		
		public int BuyAllMissingPartsFavorCost {
			get {
				return AppExpansionModel.BuyAllMissingPartsFavorCost;
			}
		}
		
		public override void Setup (int expansionId, IExpansionFeatureDatasource datasource, IExpansionFeatureListener listener)
		{
			base.Setup (expansionId, datasource, listener);
			// Fertilized is the inverse of ExpansionNeedsClick, so a sign with no user expansion,
			// or one still ready to finish, starts unfertilized.
			_animator.SetBool ("ExpansionFertilized", !AppExpansionModel.ExpansionNeedsClick);
			RefreshAnimatorStateParts ();
			RefreshAnimatorStateLocked ();
		}
		
		#region ready to finish

		/// <summary>
		/// Hash of the full state path, which IsCurrentState compares against the animator's
		/// current state.
		/// </summary>
		protected static int kReadyToFinishExpandingState = Animator.StringToHash ("Base Layer.Ready To Finish Expanding");

		public bool IsReadyToFinishExpanding ()
		{
			return IsCurrentState (kReadyToFinishExpandingState);
		}
		
		public bool TapToFinishExpansion ()
		{
			bool canFinish = AppExpansionModel.TapToFinishExpansion ();
			if (canFinish) {
				// The animator flag changes only when the model accepted the tap.
				_animator.SetBool ("ExpansionFertilized", true);
			}
			return canFinish;
		}
		
		public override bool ExpansionFertilize ()
		{
			bool result = base.ExpansionFertilize();
			if (result) {
				// A successful fertilize also attempts the tap-to-finish step; that step's result
				// is not returned.
				TapToFinishExpansion ();
			}
			return result;
		}
		
		public void FinishExpansion ()
		{
			// The listener finishes the expansion with the ground tile item id taken from the app
			// constants.
			_listener.FinishUserExpansion (_expansionId, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ExpansionGroundTileItemId);
		}

		#endregion

		#region ExpansionPreview

		public void ShowPreview (bool showPreview)
		{
			_animator.SetBool ("ExpansionPreview", showPreview);
		}

		#endregion

		#region Show ExpansionSign

		public void ShowExpansionSign (bool showSign)
		{
			ExpansionSignArtHolder.SetActive (showSign);
		}

		#endregion
		
		public bool BuyMissingParts ()
		{
			return AppExpansionModel.BuyAllMissingParts ();
		}
		
		public void Reset ()
		{
			// Clears the model's cached part list, so the next ExpansionItems access rebuilds it
			// from quest progress.
			AppExpansionModel.Reset ();
		}
		
		private void HandleOnStorageChanged ()
		{
			RefreshAnimatorStateParts ();
		}
		
		private void HandleOnPopulationChanged ()
		{
			RefreshAnimatorStateLocked ();
		}
		
		private void HandleOnAppUserInfoChanged (AppUserInfo.AppUserInfoKeyType keyType)
		{
			if (keyType == AppUserInfo.AppUserInfoKeyType.CityHallLevel) {
				RefreshAnimatorStateLocked ();
			}
		}
		
		private void HandleOnUserCurrencyChanged (CurrencyType currencyType)
		{
			if (currencyType == CurrencyType.COIN) {
				RefreshAnimatorStateParts ();
			}
		}
		
		private void RefreshAnimatorStateParts ()
		{
			int currCoins = LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.COIN);
			// Requirements are met when no parts are outstanding and the fertilize cost fits the
			// coin balance. For example, a cost of 300 with 250 coins gives false. The part list
			// read here is the model's cached one.
			_animator.SetBool ("ExpansionRequirementsMet", !AppExpansionModel.ExpansionItems.NeedsParts && AppExpansionModel.FertilizeCost <= currCoins);
		}
		
		private void RefreshAnimatorStateLocked ()
		{
			// Unlocking needs both thresholds. For example, a required population of 50 with 60
			// present still gives false if the city hall level is 2 and 3 is required.
			_animator.SetBool ("ExpansionCanUnlock", RequiredPopulation <= GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue && RequiredCityHallLevel <= GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel);
		}
	}
}
