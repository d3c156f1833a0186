/*
 * Shows one tab from a set of toggles and content containers paired by index. The active index
 * comes from a data source, and user picks go to a delegate, both set through Configure. Refresh
 * turns the active pair on and each other pair off.
 */
using System.Diagnostics;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI {
	public class TabNavigatedView : MonoBehaviour, IConfigurable<TabNavigatedViewConfig> {

		[SerializeField] private Toggle[] _toggles;
		[SerializeField] private GameObject[] _gameObjectContainers;

		private ITabNavigatedViewDelegate _delegate;
		private ITabNavigatedViewDataSource _dataSource;

		public void Configure( TabNavigatedViewConfig data ) {
			_delegate = data.viewDelegate;
			_dataSource = data.viewDataSource;
		}


		/// <summary>
		/// Calls to this method are dropped unless S8DEBUG is defined.
		/// </summary>
		[Conditional("S8DEBUG")]
		private void AssertSetup()
		{
		}


		public void Refresh() {

			// Both loops run over the container array, so _toggles needs at least that many
			// entries; an ActiveIndex out of range leaves every tab off.
			for ( int i = 0; i < _gameObjectContainers.Length; i++ ) {

				if ( i == _dataSource.ActiveIndex ) {
					SetToggleActive( i, true );
					break;
				}
			}
			for ( int i = 0; i < _gameObjectContainers.Length; i++ ) {
				if ( i != _dataSource.ActiveIndex ) {
					SetToggleActive( i, false );
				}
			}
		}

		private void SetToggleActive( int toggleIndex, bool isActive ) {
			_toggles[ toggleIndex ].SetIsOn( isActive );
			_gameObjectContainers[ toggleIndex ].SetActive( isActive );
		}

		public void OnToggleValueChanged( int toggleIndex ) {
			// Only a toggle turning on is forwarded, so a toggle being switched off sends nothing
			// to the delegate.
			if ( !_toggles[ toggleIndex ].isOn ) {
				return;
			}
			
			_delegate.SetActiveIndex( toggleIndex );
		}
	}
}
