/*
 * Selects one entity of behaviour type T inside a given cell. The cell is looked up by id, its
 * child components of type T are scanned, and the game object of the first one whose EntityId
 * matches is selected. Nothing happens when the cell is missing or no component matches. Stop and
 * Undo are empty.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.InputHandling;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
    public class GameActionGoToEntity<T> : IGameAction where T : IEntityBehaviour
    {
        private ulong _cellId;
        private int _entityId;

        public GameActionGoToEntity(ulong cellId, int entityId)
        {
            _cellId = cellId;
            _entityId = entityId;
        }

        public void Execute()
        {
            Cell cell = CellRegistry.Instance.GetCellById(_cellId);

            if(cell == null)
            {
                return;
            }

            T[] entityBehaviours = cell.gameObject.GetComponentsInChildren<T>();

            foreach(T behaviour in entityBehaviours)
            {
                if(behaviour.EntityId == _entityId)
                {
                    MonoBehaviour mono = behaviour as MonoBehaviour;

                    // A match that is not a MonoBehaviour has no game object to select, so the
                    // scan continues to later components.
                    if(mono != null)
                    {
                        SelectionManager.Instance.SelectObject(mono.gameObject);
                        break;
                    }
                }
            }
        }

        public void Stop()
        {
        }

        public void Undo()
        {
        }
    }
}
