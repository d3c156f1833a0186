/*
 * Turns each notice in the game context into a controller and presents it, both on start and
 * whenever the DisplayNotices key changes. The controller type is looked up from the name the
 * message supplies and created with its parameterless constructor. The controller is then given
 * the message and queued for background presentation.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.DisplayNotice
{
    public class NoticeManager : MonoBehaviour
    {

        private void Start()
        {
            // Subscribes before the first pass so later updates are not missed; OnDestroy removes
            // the handler.
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            ProcessDisplayNotices();
        }

        private void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Updates to other keys are ignored.
            if (updatedKeys.ContainsKey("DisplayNotices")) { ProcessDisplayNotices(); }
        }

        private void ProcessDisplayNotices()
        {
            var notices = DisplayNotices.Instance.Notices;
            if (notices == null)
            {
                return;
            }
            
            // Entries that are not an INoticeMessage are skipped.
            foreach(var notice in notices)
            {
                INoticeMessage noticeMessage = notice as INoticeMessage;
                if(noticeMessage != null)
                {
                    try
                    {
                        // Type.GetType returns null for an unknown name, and the next lines then
                        // throw. Any exception is caught below, so one bad notice does not stop
                        // the rest.
                        Type noticeViewControllerType = Type.GetType(noticeMessage.ControllerNamespaceAndClassName);
                        INoticeViewController noticeController = Activator.CreateInstance(noticeViewControllerType) as INoticeViewController;
                        noticeController.SetNoticeMessage(noticeMessage);
                        noticeController.Present(ViewPresentation.Background);
                    }
                    catch
                    { 
                    }
                }
            }
        }
    }
}
