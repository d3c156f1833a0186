/*
 * Wraps one citizen response message and turns its fields into two lazily built, cached filters
 * used when choosing a line of citizen text. CitizenCriteria tests the datasource describing the
 * citizen, and CitizenResponseCriteria tests the player-state router. A field left at zero, or a
 * null or empty quest list, adds no criterion, so a message with every field unset yields empty
 * criteria. Text is looked up by string key in AppStrings on each read.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
    public class CitizenResponse
    {
        private CitizenResponseMessage _message;

        // Cting Criteria are Criterion that are checked against the CitizenDatasource. 
        // Has to be separated becaues the generator will filter against 
        // both datasources simultaneously.

        private Criteria<ICitizenTextGeneratorDatasource> _cachedCitizenCriteria;
        private Criteria<ICitizenResponseDatasource> _cachedCitizenResponseCriteria;

        public int Id { get { return _message.id; } }
        /// <summary>
        /// Resolved on every access rather than stored, so it follows whatever AppStrings holds at
        /// the time.
        /// </summary>
        public string Text { get { return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey(_message.stringKey); } }
        public int MinSeenTimeInterval { get { return _message.minSeenTimeInterval; } }
        public int MinCityHallLevel { get { return _message.minCityHallLevel; } }
        public int MaxCityHallLevel { get { return _message.maxCityHallLevel; } }
                                                                                                          
        public bool ReadyToUpgradeCityHall { get { return _message.readyToUpgradeCityHall; } }

        public int UnownedItemId { get { return _message.unownedItemId; } }
        public int[] ActiveQuestIds { get { return _message.activeQuestIds; } }
        public int Priority { get { return _message.priority; } }

        public int CitizenType { get { return _message.citizenType; } }
        public int ItemId { get { return _message.itemId;} }
        public int SpawnItemCategory { get{ return _message.spawnItemCategory; } }
        public int SpawnItemSubcategory { get{ return _message.spawnItemSubcategory; } }

        public CitizenResponse(CitizenResponseMessage message)
        {
            _message = message;
        }

        /// <summary>
        /// Built on first read and reused afterwards; the message never changes, so the cache stays
        /// valid. A citizen type and an item category each add one criterion, combined with And.
        /// </summary>
        public Criteria<ICitizenTextGeneratorDatasource> CitizenCriteria
        {
            get
            {
                if (_cachedCitizenCriteria == null)
                {
                    _cachedCitizenCriteria = new Criteria<ICitizenTextGeneratorDatasource>();

                    if (CitizenType > 0)
                    {
                        _cachedCitizenCriteria.And(new CitizenTypeCriterion<ICitizenTextGeneratorDatasource>(this.CitizenType));
                    }

                    if (SpawnItemCategory > 0)
                    {
                        // The subcategory is passed along only when a category is set; a
                        // subcategory with category zero is ignored.
                        _cachedCitizenCriteria.And(new ItemCategoryCriterion<ICitizenTextGeneratorDatasource>(SpawnItemCategory, SpawnItemSubcategory));
                    }
                }

                return _cachedCitizenCriteria;
            }
        }

        /// <summary>
        /// Same caching as CitizenCriteria. Each nonzero field adds one And-ed criterion, evaluated
        /// against the router with its last-seen time, city hall level, board item counts and quest
        /// state.
        /// </summary>
        public Criteria<ICitizenResponseDatasource> CitizenResponseCriteria
        {
            get
            {
                if (_cachedCitizenResponseCriteria == null)
                {
                    _cachedCitizenResponseCriteria = new Criteria<ICitizenResponseDatasource>();

                    if (MinSeenTimeInterval > 0)
                    {
                        _cachedCitizenResponseCriteria.And(new LastSeenTimeCriterion<ICitizenResponseDatasource>(MinSeenTimeInterval));
                    }

                    // One criterion covers both bounds and is added when either is nonzero; for
                    // example, min 3 and max 0 still adds CityHallLevelCriterion(3, 0).
                    if (MaxCityHallLevel > 0 || MinCityHallLevel > 0)
                    {
                        _cachedCitizenResponseCriteria.And(new CityHallLevelCriterion<ICitizenResponseDatasource>(MinCityHallLevel, MaxCityHallLevel));
                    }

                    if (UnownedItemId > 0)
                    {
                        _cachedCitizenResponseCriteria.And(new OnBoardMissingItemCriterion<ICitizenResponseDatasource>(UnownedItemId));
                    }

                    // A null or empty array adds nothing, so responses without quest ids are not
                    // tied to any quest.
                    if (ActiveQuestIds != null && ActiveQuestIds.Length > 0)
                    {
                        _cachedCitizenResponseCriteria.And(new ActiveQuestIdsCriterion<ICitizenResponseDatasource>(ActiveQuestIds));
                    }

                    if (ReadyToUpgradeCityHall)
                    {
                        _cachedCitizenResponseCriteria.And(new ReadyToUpgradeCityHallCriterion<ICitizenResponseDatasource>());
                    }
                }

                return _cachedCitizenResponseCriteria;
            }
        }
    }
}
