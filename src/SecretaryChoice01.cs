/*
 * Two questions, each mapped to the dialog that answers it: SecretaryDialog02 or
 * SecretaryDialog03.
 */
using UnityEngine;

public class SecretaryChoice01 : MultipleChoices {

	protected override Choice[] GetChoices() {

		return new Choice[] {
			new Choice("How was business? How will it be now that he is dead?", typeof(SecretaryDialog02)),
			new Choice("Anyone came visiting lately?", typeof(SecretaryDialog03))
		};
	}
}
