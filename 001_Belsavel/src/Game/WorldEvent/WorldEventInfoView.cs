/*
 * Dialog view for event info: Configure stores the delegate and fills the header and body labels,
 * and the close button forwards to that delegate.
 */
using System;
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game.WorldEvent {
public class WorldEventInfoView : MonoBehaviour, IConfigurable<WorldEventInfoViewConfig> {
	IWorldEventInfoViewDelegate _delegate;
	
	[SerializeField]
	FontController _headerLabel;	

	[SerializeField]
	FontController _bodyLabel;

	public void Configure (WorldEventInfoViewConfig config) {
		_delegate = config.Delegate;
		_bodyLabel.text = config.BodyText;
		_headerLabel.text = config.HeaderText;
	}

	public void OnClosePressed () {
		_delegate.HandleClosePressed();
	}
}
}
