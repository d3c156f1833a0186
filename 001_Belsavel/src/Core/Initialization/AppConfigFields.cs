/*
 * Component carrying an AppConfigFieldsMessage; the constructor makes the field non-null from
 * creation, and InitializeWithDefaultsOrCustom forwards to the message's extension method.
 */
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using UnityEngine;


namespace Belsavel.Core.Initialization {
   public class AppConfigFields : MonoBehaviour {
      public AppConfigFieldsMessage fields;

      protected AppConfigFields() {
         fields = new AppConfigFieldsMessage();
      }
      
      public void InitializeWithDefaultsOrCustom() {
         fields.InitializeWithDefaultsOrCustom();
      }
   }
}
