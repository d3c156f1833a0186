using UnityEngine;
using Belsavel.Core;
using Belsavel.Expansion;
using Belsavel.CellBoard;
using TypeReferences;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Shows a sign object for every expansion that is neither disabled nor completed, and offers
    /// static entry points for granting expansions.
    /// </summary>
    public class BoardExpansionFeature : BoardFeature, IExpansionFeatureListener
    {
        public ExpansionBehaviour expansionWrapperPrefab;
        
        [ClassExtends(typeof(BoardExpansionFeatureModel), IncludeBase=true)]
        public ClassTypeReference featureModelType;

        public GameObject ExpansionViewContainer { get { return _view; } }
        
        GameObject _view;
        
        // Create access to the model once and cache it. 
        // This allows derived classes to provide their own implementation of the Model.
        protected BoardExpansionFeatureModel _cachedModel;
        protected virtual BoardExpansionFeatureModel Model 
        {
        	get {
        		if(_cachedModel == null)
        		{
        			// The model type is picked in the inspector, so a subclass of the model can
        			// change the expansion rules without changing this class.
        			_cachedModel = (BoardExpansionFeatureModel)System.Activator.CreateInstance(featureModelType.Type);
        		}
        		
        		return _cachedModel;
        	}
        }
        
        // Track an instance of the feature to use as an entry point for the proper methods.
        // This can be used to statically check the existance of Ground Expansions.
        static BoardExpansionFeature _instance;
        
        /// <summary>
        /// Without a model type or a wrapper prefab, the whole object is destroyed and the static
        /// instance is never set, so the static methods return null or false.
        /// </summary>
        protected override void HandleAwake()
        {
        	// This should always be set in each level's Setup.
        	if (featureModelType == null)
			{
				Destroy(this.gameObject);
				return;
			}
			
			if (expansionWrapperPrefab == null)
			{
				Destroy(this.gameObject);
				return;	
			}
			
        	_instance = this;
        }
        
        protected override void HandleOnDestroy()
        {
        	_instance = null;	
        }
        
		// Static Access to Expansions.
        
		public static GameObject GetAnyActiveExpansionSign()
		{
            if (_instance == null) return null;

			return _instance.GetAnyExpansionSign();
		}
		
		public static GameObject GetActiveExpansionWithExpansionId(int expansionId)
		{
            if (_instance == null) return null;

            return _instance.GetExpansionWithExpansionId(expansionId);
		}
		
		public static bool CanGrantExpansion(int expansionId)
		{
            if (_instance == null) return false;
			
			if (!_instance.CanStartUserExpansion(expansionId))
			{
				return false;
			}
					
			return true;
		}
		
		public static bool GrantExpansion(int expansionId)
		{
			if (!BoardExpansionFeature.CanGrantExpansion(expansionId))
			{
				return false;
			}

            // Granting goes through start, record with a mature time of zero, and finish right
            // away, so the start and added events both fire in that order.
            _instance.StartUserExpansion(expansionId);
            _instance.AddUserExpansion(expansionId, 0);
            _instance.FinishUserExpansion(expansionId);
			
			return true;
		}
		
		protected override void ReloadData()
		{
			Initialize();
		}

        protected virtual void Initialize()
        {
            // Cleanup old expansions.
            if (_view != null)
            {
                Destroy(_view);
                this.StopAllCoroutines();
            }
            
            _view = this.transform.AddChild("Expansions");
            _view.transform.parent = this.transform;
            _view.transform.localPosition = Vector3.zero;
			
			// Create the gameobjects for each expansion that isn't complete
			// and isn't disabled. (no longer locked)
			foreach (IExpansionMessage expansion in GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.Expansions)
			{
				if (expansion.BaseExpansion.IsDisabled())
					continue;
				
				// Filter out User-Completed expansions.
				UserExpansionMessage userExpansion = Model.UserExpansion(expansion.BaseExpansion.expansionId);
				if (userExpansion != null && userExpansion.ExpansionState == UserExpansionMessage.UserExpansionState.COMPLETE)
					continue;

                Vector3 center = expansion.BaseExpansion.GetCenter();
                int x = expansion.BaseExpansion.GetServerX();
                int z = expansion.BaseExpansion.GetServerZ();
				
				// Create the new expansion object.
				var expansionObject = Instantiate(expansionWrapperPrefab.gameObject) as GameObject;
				expansionObject.transform.parent = this._view.transform;
                expansionObject.transform.localPosition = center;
                expansionObject.name = string.Format("Expansion x:{0} z:{1}", x, z);
				
				ExpansionBehaviour expansionBehaviour = expansionObject.GetComponent<ExpansionBehaviour>();
                expansionBehaviour.Setup(expansion.BaseExpansion.expansionId, Model, this);
            }
        }

        /// <summary>
        /// Throws if the id is unknown, and finds the object by name anywhere in the scene.
        /// </summary>
        public GameObject GetExpansionWithExpansionId(int expansionId)
        {
            IExpansionMessage expansion = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(expansionId);
            int x = expansion.BaseExpansion.GetServerX();
            int z = expansion.BaseExpansion.GetServerZ();
            string expansionObjectName = string.Format("Expansion x:{0} z:{1}", x, z);
            return GameObject.Find(expansionObjectName);
        }

		public virtual GameObject GetAnyExpansionSign()
		{
			// We're making an assumption that there is one and only one
			// expansion sign.
			
			// Provide *ANY* sign in the case that one exists.
			if (this.ExpansionViewContainer == null || this.ExpansionViewContainer.transform.childCount <= 0)
			{
				return null;
			}
			
			// Get any expansion in the board. (Any available signs).
			for (int i = 0; i < this.ExpansionViewContainer.transform.childCount; i++) {
				// Returns only the first expansion object that has child objects; expansions
				// without children are skipped.
				if (this.ExpansionViewContainer.transform.GetChild(i).childCount > 0) {
					return this.ExpansionViewContainer.transform.GetChild(i).gameObject;
				}
			}

			return null;
		}

		public virtual bool CanStartUserExpansion(int expansionId)
		{
			return Model.CanStartUserExpansion(expansionId);
		}

		public virtual bool StartUserExpansion(int expansionId)
		{
			return Model.StartUserExpansion(expansionId);
		}

		public void AddUserExpansion(int expansionId, int matureTime)
		{
			Model.AddUserExpansion(new UserExpansionMessage(expansionId, (long)matureTime));
		}

		public void FinishUserExpansion(int expansionId, int groundTileId = 0)
		{
			Model.FinishUserExpansion(expansionId, groundTileId);
		}
    }
}
