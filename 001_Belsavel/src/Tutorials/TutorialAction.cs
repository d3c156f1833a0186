/*
 * Base class for tutorial steps. Subclasses implement start and end, read their own info in
 * LoadFromMessage and then call this base version, which fills DelayMs and RevertsOnEnded. Unless
 * a subclass overrides them, a step is loaded and ready to exit at once.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.Utils;

namespace Belsavel.Tutorials
{
    public abstract class TutorialAction : ITutorialAction
    {
        public int DelayMs { get; private set; }
        public bool RevertsOnEnded { get; private set; }
        public abstract void OnActionStarted();
        public abstract void OnActionEnded();
    
        protected TutorialAction()
        {
            
        }
        
        public virtual void LoadFromMessage(TutorialActionMessage message)
        {
            DelayMs = message.delayMs;
            RevertsOnEnded = message.revertsOnEnded;
        }
        
        public virtual bool IsExitConditionMet()
        {
            return true;
        }
        
        public virtual bool IsFinishedLoading()
        {
            return true;
        }
    }
}
