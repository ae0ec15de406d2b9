/// <summary>
/// Holds the game's enumerations. DialogScreen uses an eCharacters value as the key into the name
/// and role tables and its name as the animation clip. eDialogModes chooses between waiting for a
/// click and a three-second timer. Each bad or good fact is saved under FactUnlocked_ plus its
/// member name. Renaming a member therefore changes a clip name or a saved key.
/// </summary>
public class Enums
{
    public enum eCharacters
    {
        Player, Newsman, Butcher, Lover, Wife, LoversHusband, Madmen, Priest, Driver, Secretary, BestFriend, PoliceOfficer
    }

    public enum eDialogModes
    {
        NextOk, Timed
    }

	public enum eTownsfolkBadFacts {

        Wife_UnhappyMarriage,
        Wife_AffairPriest,
        Lover_Greedy,
        Lover_FoundTheBody,
        Secretary_HatesHerJob,
        Secretary_CircusKnifeThrower,
        LoversHusband_FoundOutAboutAffair,
        LoversHusband_HatesTheVictim,
		Driver_AlwaysAloneWithVictim,
        Driver_DidntLikeWayWasTreatead,
        Police_OwedGambledMoneyToVictim,
        Police_FreeDayDuringTheMurder,
        Friend_KnifeCollector,
        Friend_BecameCompanyPresident,
        Priest_AffairWife,
        Priest_DidntLikeAtheistVictim,
        Butcher_CrimePast,
        Butcher_MurderedUsedPreciseKnifeCuts
    }

    public enum eTownsfolkGoodFacts {

        Wife_LikedByEmployees,
        Wife_AfraidBlood,
        Lover_LookedForVictimOfficeNightCrime,
        Lover_NewsmanSawHerNightCrime,
        Secretary_WasAtOfficeNightCrime,
        Secretary_GoodSalary,
        LoversHusband_WasAtPubNightCrime,
        LoversHusband_NoCriminalRecords,
        Driver_WasAtOfficeNightCrime,
        Driver_GoodSalary,
        Police_WasConfessingNightCrime,
        Police_FamousArrests,
        Friend_ChildhoodFriends,
        Friend_SeenAtPubNightCrime,
        Priest_ConfessingPoliceNightCrime,
        Priest_SavedButcherCrimeLife,
        Butcher_MeatDonator,
        Butcher_SaveVictimsLife
    }
}
