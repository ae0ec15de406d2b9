/*
 * Two replies leading to LoverDialog09 and LoverDialog10; pressing down from the second wraps back
 * to the first.
 */
using UnityEngine;

public class LoverChoice04 : MultipleChoices {

    protected override Choice[] GetChoices() {

        return new Choice[] {
			new Choice("What do you mean by that?", typeof(LoverDialog09)),
			new Choice("However you want, Anne. Stay out of trouble.", typeof(LoverDialog10))
		};
    }
}
