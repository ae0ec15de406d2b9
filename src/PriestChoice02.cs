/*
 * Two follow-up questions opening PriestDialog04 or PriestDialog05 in NextOk mode.
 */
using UnityEngine;

public class PriestChoice02 : MultipleChoices {

	protected override Choice[] GetChoices() {

		return new Choice[] {
			new Choice("Why does she come so regularly?", typeof(PriestDialog04)),
			new Choice("What did the police officer had to confess?", typeof(PriestDialog05))
		};
	}
}
