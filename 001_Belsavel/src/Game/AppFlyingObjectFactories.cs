/*
 * Chooses where a reward's flying pickup should land on screen, and launches the animated object
 * that carries the reward there. AppFlyingObjectTargetFactory maps each reward kind to a HUD
 * RectTransform looked up by name in the registry, or to a board storage cell.
 * FlyingObjectManager.Show expands descriptors into rewards and staggers their start delays. It
 * applies each reward according to its apply type, then builds a config through the config factory
 * and presents a FlyingObjectViewController. With PRE_COLLECT, the reward is applied and taken off
 * the displayed value at launch, and added back only when the flight completes.
 */
namespace Belsavel.Game {
  using System.Collections.Generic;
  using Belsavel.Core;
  using Belsavel.CellBoard;
  using Belsavel.Rewards;
  using Belsavel.Rewards.FlyingObject;
  using Belsavel.UI;
  using static Belsavel.UI.Snapshotter;
  using Belsavel.Game.Items;
  using Belsavel.Items;
  using UnityEngine;

  public class AppFlyingObjectTargetFactory : IFlyingObjectTargetFactory
  {
    /// <summary>
    /// Reward kinds are tested in a fixed order and the first match wins, so a reward that passes
    /// several tests takes the earlier branch. Anything unmatched gets a NullFlyingObjectTarget.
    /// </summary>
    public IFlyingObjectTarget MakeTarget(IReward reward)
    {
      if (reward is CashReward) {
        var hudRect = Registry<RectTransform>.Instance.NamedObject("HUD_CASH_IMAGE");
        return new FlyingObjectTarget(hudRect.position, hudRect.sizeDelta);
      }

      if (reward is FavorReward) {
        var hudRect = Registry<RectTransform>.Instance.NamedObject("HUD_GEM_IMAGE");
        return new FlyingObjectTarget(hudRect.position, hudRect.sizeDelta);
      }

      if (reward is CurrencyReward) {
        var currencyReward = reward as CurrencyReward;
        // Only the currency configured as the timed order set reward has a target here; other
        // currency rewards fall through to the later checks.
        if (currencyReward.CurrencyId == GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetRewardCurrencyId) {
          var boardWalkTicketsGui = Registry<RectTransform>.Instance.NamedObject("HUD_BOARDWALK_TICKETS_IMAGE");
          return new FlyingObjectTarget(boardWalkTicketsGui.position, boardWalkTicketsGui.sizeDelta);
        }
      }

      if (reward is StarsReward) {
        var hudRect = Registry<RectTransform>.Instance.NamedObject("HUD_MASTERY_STAR_IMAGE");
        return new FlyingObjectTarget(hudRect.position, hudRect.sizeDelta);
      } 

      // The event icon is used only while it is registered; otherwise a world event reward
      // continues to the item checks below.
      if (reward.IsWorldEventReward() && Registry<RectTransform>.Instance.HasObject("HUD_EVENT_ITEM_ICON")) {
          var eventItemIcon = Registry<RectTransform>.Instance.NamedObject("HUD_EVENT_ITEM_ICON");
          return new FlyingObjectTarget(eventItemIcon.position, eventItemIcon.sizeDelta);
      }

      if (reward is ItemReward) {
        var itemReward = reward as ItemReward;
        var appItem = ItemFactory.LoadById<IAppItem>(itemReward.ItemId);

        // An item id that does not load as a valid item gets the null target.
        if (!appItem.IsValid())
        {
          return new NullFlyingObjectTarget();
        }

        if (appItem.IsRepairOrderSetRepeatableItem)
        {
          var repairOrderSetButtonRect = Registry<RectTransform>.Instance.NamedObject("HUD_REPAIR_ORDER_SET_FLYING_OBJECT_TARGET");
          return new FlyingObjectTarget(repairOrderSetButtonRect.position, repairOrderSetButtonRect.sizeDelta);
        }

        if (appItem.IsPermit)
        {
          var shopPermitButton = Registry<RectTransform>.Instance.NamedObject("HUD_SHOP_PERMIT_BUTTON");
          return new FlyingObjectTarget(shopPermitButton.position, shopPermitButton.sizeDelta);
        }

        // Board items use the shop storage button only while the HUD stack is idle and the shop
        // button is registered. The button is set expanded before its storage rect is read. If
        // either condition fails, the item falls through to the storage cell lookup.
        if (appItem.IsBoardItem && Singleton<HUDStack>.Instance.GetCurrentState<HUDStack.State>() == HUDStack.State.Idle)
        {
          var shopButton = Registry<HUDShopButtonView>.Instance.NamedObject("SHOP_BUTTON");
          if (shopButton != null)
          {
            shopButton.IsExpanded = true;
            var hudRect = Registry<RectTransform>.Instance.NamedObject("HUD_SHOP_STORAGE_BUTTON"); 
            return new FlyingObjectTarget(hudRect.position, hudRect.sizeDelta);
          }
        }

        // No storage cell for the item's storage type means the method ends at the null target.
        var storageCell = BoardStorageManager.Instance.GetStorageCellForType(appItem.CellBoardItem.StorageType);
        if (storageCell != null) {
          var mainCamera = CameraUtils.GetCameraByName("Main");
          
          // The cell's own position is mapped into main canvas space only while cameras are not
          // paused and the cell is visible to the "Main" camera; otherwise the fixed HUD storage
          // target is used. Both branches pass a position without a size.
          if (!MainCanvasSnapshotter.CamerasPaused && CameraUtils.IsOnScreen(mainCamera, storageCell.transform.position)) {
            var canvas = ViewManagerRegistry.MainViewManager.GetComponent<Canvas>();
            var transform = storageCell.transform;
            
            var uiPoint = canvas.GetUIWorldPoint(transform.position);
            return new FlyingObjectTarget(uiPoint);
          } else {
            var storageRect = Registry<RectTransform>.Instance.NamedObject("HUD_STORAGE_FLYING_OBJECT_TARGET");
            return new FlyingObjectTarget(storageRect.position);
          }
        }
      }

      return new NullFlyingObjectTarget();
    }
  }

  public static class FlyingObjectManager
  {
    private const string kDooberAppearAudioAction = "interactiveRewardDooberAppear";
    /// <summary>
    /// Seconds added between consecutive flying objects.
    /// </summary>
    public const float _floatingDelay = 0.2f;

    public static void Show(List<IRewardDescriptor> rewardDescriptors, Vector3 worldPosition,
        RewardApplyType applyType = RewardApplyType.PRE_COLLECT)
    {
      for (var descriptorIndex = 0; descriptorIndex < rewardDescriptors.Count; ++descriptorIndex)
      {
        var rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptors[descriptorIndex]);
        for (var rewardIndex = 0; rewardIndex < rewards.Count; ++rewardIndex)
        {
          // The delay grows with the descriptor index times the current descriptor's reward count,
          // plus the reward index. For example, descriptor 1 with 3 rewards and reward index 2
          // gives (3*1+2)*0.2 = 1.0 seconds.
          var delay = (rewards.Count * descriptorIndex + rewardIndex) * _floatingDelay;
          Show(rewards[rewardIndex], worldPosition, applyType, delay, 10, null);
        }
      }
    }

    public static void Show(IRewardDescriptor rewardDescriptor, Vector3 worldPosition,
      RewardApplyType applyType = RewardApplyType.PRE_COLLECT)
    {
      var rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptor);
      for (var i = 0; i < rewards.Count; ++i)
      {
        // Rewards from one descriptor start 0.2 seconds apart: 0, 0.2, 0.4 and so on.
        var delay = _floatingDelay * i;
        Show(rewards[i], worldPosition, applyType, delay, 10, null);
      }
    }
    
    public static void Show(IReward reward, Vector3 worldPosition,
                          RewardApplyType applyType = RewardApplyType.PRE_COLLECT, float delay = 0f, 
                          int objectLimit = 10, System.Action OnCompleteCallback = null)
    {
      // Apply reward up-front.
      if (applyType == RewardApplyType.PRE_COLLECT || applyType == RewardApplyType.APPLY_ONLY) {
        reward.Apply();
      }

      // Remove display value up-front.
      if (applyType == RewardApplyType.PRE_COLLECT) {
        reward.RemoveFromDisplayValue();
      }
      
      // The appear sound is requested once per reward, through the no-overlap variant of the audio
      // call.
      Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFXNoOverlapForAction(kDooberAppearAudioAction, 10, 1f);

      // Create flying object configuration.
      var config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, worldPosition);
      config.delay = delay;
      // The closure captures reward and applyType. Under PRE_COLLECT it restores the display value
      // that was removed at launch, so the shown total catches up when the object arrives.
      // APPLY_ONLY applies the reward but never touches the display. Other apply types do neither
      // in this method.
      config.completionCallback = () =>
      {
        if (applyType == RewardApplyType.PRE_COLLECT) {
          reward.AddToDisplayValue();
        }
          
        // Invoke on complete callback
        if (OnCompleteCallback != null)
        {
          OnCompleteCallback();
        }
      };

      // Create flying object.
      var viewController = new FlyingObjectViewController(config);
      FlyingObjectViewController.Present(viewController);
    }
  }
}
