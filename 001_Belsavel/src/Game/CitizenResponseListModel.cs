/*
 * Keeps the citizen responses from game context both as a list in message order and as an id
 * lookup, rebuilding both whenever new data arrives.
 */
using Belsavel.Core;
using System;
using System.Collections.Generic;

namespace Belsavel.Game
{
    [Serializable]
    public class CitizenResponseListModel : GameContextModel<CitizenResponseListMessage>
    {
        private Dictionary<int, CitizenResponse> _citizenResponseMap = new Dictionary<int, CitizenResponse>();
        public bool CitizenResponseExists(int responseId)
        {
            return _citizenResponseMap.ContainsKey(responseId);
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        public CitizenResponse LoadById(int responseId)
        {
            if (!CitizenResponseExists(responseId))
            {
                return null;
            }

            return _citizenResponseMap[responseId];
        }

        private List<CitizenResponse> _citizenResponses = new List<CitizenResponse>();

        public List<CitizenResponse> AllCitizenResponses
        {
            get
            {
                return _citizenResponses;
            }
        }

        /// <summary>
        /// Clears and refills the existing collections, so callers holding AllCitizenResponses see
        /// the new contents. Ids must be unique, because Dictionary.Add throws on a repeat.
        /// </summary>
        protected override void HandleDataUpdated(CitizenResponseListMessage data)
        {
            _citizenResponseMap.Clear();
            _citizenResponses.Clear();
            foreach (var message in data.values)
            {
                var response = new CitizenResponse(message);
                _citizenResponseMap.Add(response.Id, response);
                _citizenResponses.Add(response);
            }
        }
    }
}
