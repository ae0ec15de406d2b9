/*
 * Two replies; the first, listed on top, opens WifeDialog08.
 */
using UnityEngine;

public class WifeChoice02 : MultipleChoices {
		
	protected override Choice[] GetChoices() {

		return new Choice[] {
			new Choice("I'm sorry.", typeof(WifeDialog08)),
			new Choice("You know I can't simply do that.", typeof(WifeDialog05))
		};
	}
}
