using UnityEngine;

using Belsavel.Core;

namespace Belsavel.CellBoard {
public class CTAInfo : GameContextModel< CTAInfoMessage, CTAInfo > {
	
	public CTAInfo() {
	}
	
	/// <summary>
	/// Returns null for states with no entry.
	/// </summary>
	public string PrefabNameForState(string stateName) {
		string result = null;
		Data.data.TryGetValue(stateName, out result);
		return result;
	}
} // CTAInfo : GameContextModel< CTAInfoMessage, CTAInfo >
} // namespace Belsavel { namespace CellBoard {
