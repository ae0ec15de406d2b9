/// <summary>
/// Holds one line of dialogue: the speaker as an Enums.eCharacters value, its text, and the bad and
/// good townsfolk fact arrays attached to it.
/// </summary>
public class Speech
{
    public Enums.eCharacters Character { get; private set; }
    public string Text { get; private set; }

    public Enums.eTownsfolkBadFacts[] UnlockedBadFacts;
    public Enums.eTownsfolkGoodFacts[] UnlockedGoodFacts;
    
    public Speech(Enums.eCharacters character, string text, Enums.eTownsfolkBadFacts[] unlockedBadFacts = null, Enums.eTownsfolkGoodFacts[] unlockedGoodFacts = null)
    {
        Character = character;
        Text = text;

        // A null or omitted array becomes an empty one, so neither field is null after
        // construction. A passed array is stored by reference, not copied.
        UnlockedGoodFacts = unlockedGoodFacts == null ? new Enums.eTownsfolkGoodFacts[0] : unlockedGoodFacts;
        UnlockedBadFacts = unlockedBadFacts == null ? new Enums.eTownsfolkBadFacts[0] : unlockedBadFacts;
    }
}
