/*
 * Contract for an item the player can edit in the world. Store, rotate, sell and sell-from-storage
 * each have a matching Can check to ask first. It also covers add and remove, placement validity,
 * and committing or resetting a moved position, and exposes the item's transform, id and mesh
 * merge controller.
 */
using Belsavel.Core.MeshMerge;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public interface IEditableItem
    {
        Transform ObjectTransform { get; }
        int ItemId { get; }

        bool CanStoreEditableItem();
        bool StoreEditableItem();
        bool CanRotateEditableItem();
        void RotateEditableItem();
        bool CanSellEditableItem();
        void SellEditableItem();
        bool CanSellItemFromStorage();
        void SellItemFromStorage();
        bool IsItemPlacementValid();
        bool IsPlacedInWorld();
        bool AddItem(); 
        void RemoveItem();
        bool IsItemRemoved();

        bool CommitPosition();
        void ResetPosition();

        MeshMergeControllerBase MeshMergeController { get; }
    }
}
