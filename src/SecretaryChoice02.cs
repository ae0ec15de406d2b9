/*
 * Array order, not dialog number, sets screen order: SecretaryDialog05 is listed first and
 * SecretaryDialog04 second.
 */
using UnityEngine;

public class SecretaryChoice02 : MultipleChoices {

	protected override Choice[] GetChoices() {

		return new Choice[] {
			new Choice("Not the company's. His. Any debts? Loans?", typeof(SecretaryDialog05)),
			new Choice("No, I mean the office administration.", typeof(SecretaryDialog04))
		};
	}
}
