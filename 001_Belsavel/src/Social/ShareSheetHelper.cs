/*
 * A lazily created singleton. Initialize, ShareScreenShot and ShareTexture have empty bodies, and
 * IsAvailable returns false for every level id.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Social {
	public class ShareSheetHelper
	{
		private static ShareSheetHelper _instance;
		
		public ShareSheetHelper()
		{
			
		}
		
		public static ShareSheetHelper Instance {
			get {
				if (_instance == null)
				{
					_instance = new ShareSheetHelper();
				}
				
				return _instance;
			}
		}
        
		public void Initialize( IShareSheetHelperDelegate setupDelegate)
		{
            
		}
        public void ShareScreenShot()
		{
            
		}
        
        private void ShareTexture( string data )
		{
            
		}
        
        public bool IsAvailable( int levelId ) {
            return false;
		}
	}
}
