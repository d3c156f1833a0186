/*
 * Exposes the model's loaded AppOrderManagerVariablesMessage through a named property that returns
 * the inherited Data unchanged.
 */
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using System.Xml.Serialization;

namespace Belsavel.Game {
    public class AppOrderManagerVariables : GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables> {
        public AppOrderManagerVariables() {}

        public AppOrderManagerVariablesMessage AppOrderManagerVariablesMessage {
           get { return Data; }
        }
    }
}
