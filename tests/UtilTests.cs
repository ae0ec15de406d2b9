/*
 * Tests small helpers: the strict Between check, float Compare and Aproximate with a tolerance,
 * and array Merge. It also covers reflection over the game's types, GetDefault and Repeat, and
 * moving a point from one camera to another. The last checks are the character name and role
 * tables, the Portuguese switch read from LANG, and PersistenceManager's increment and decrement.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class UtilTests
{
    [Fact]
    public void BetweenIsStrictAndTakesTheEndsInEitherOrder()
    {
        // Between leaves out both ends and takes them in either order: 10 is not between 0 and 10,
        // but 5 is between 10 and 0.
        Assert.True(5.Between(0, 10));
        Assert.True(5.Between(10, 0));
        Assert.False(10.Between(0, 10));
        Assert.False((-1).Between(0, 10));
        Assert.True(0.5f.Between(1f, 0f));
        Assert.False(1f.Between(0f, 1f));
    }

    [Fact]
    public void CompareAndAproximateAllowForThePrecision()
    {
        // With the default tolerance, 0.0005 off counts as equal and 0.01 off does not. Compare
        // returns -1, 0 or 1, and a tolerance of 0.1 makes 1.05 equal to 1.
        Assert.Equal(0, 1.0005f.Compare(1f));
        Assert.Equal(1, 1.01f.Compare(1f));
        Assert.Equal(-1, 0.99f.Compare(1f));
        Assert.Equal(0, 1.05f.Compare(1f, 0.1f));
        Assert.True(1f.Aproximate(1.0005f));
        Assert.False(1f.Aproximate(1.01f));
    }

    [Fact]
    public void MergeKeepsEveryArrayInOrder()
    {
        int[] a = { 1 }, b = { 2, 3 }, c = { }, d = { 4 }, e = { 5, 6 };
        // Empty arrays add nothing, and the order follows the arguments.
        Assert.Equal(new[] { 1, 2, 3 }, Util.Merge(a, b));
        Assert.Equal(new[] { 1, 2, 3, 4 }, Util.Merge(a, b, c, d));
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Util.Merge(a, b, c, d, e));
    }

    [Fact]
    public void GetSubclassesAndGetImplementingFindTheGamesTypes()
    {
        // Passing false keeps NPC among the Interactable subclasses and true leaves it out. With
        // true, NPC has 12 subclasses.
        Assert.Contains(typeof(NPC), Util.GetSubclasses<Interactable>(false));
        Assert.DoesNotContain(typeof(NPC), Util.GetSubclasses<Interactable>(true));
        Assert.Equal(12, Util.GetSubclasses<NPC>(true).Count());
        Assert.Contains(typeof(ReusablePrefab), Util.GetImplementing<IReusable>(true));
        // With false the interface itself is not listed among its implementers.
        Assert.DoesNotContain(typeof(IReusable), Util.GetImplementing<IReusable>(false));
    }

    [Fact]
    public void GetDefaultAndRepeat()
    {
        Assert.Equal(0, typeof(int).GetDefault());
        Assert.Null(typeof(string).GetDefault());
        // GetDefault gives 0 for a value type like int and null for a reference type, and a null
        // type throws.
        Assert.Throws<ArgumentNullException>(() => Util.GetDefault(null));

        int runs = 0;
        Util.Repeat(3, () => runs++);
        // A negative count runs the action zero times, so the total stays at 3.
        Util.Repeat(-1, () => runs++);
        Assert.Equal(3, runs);
    }

    [Fact]
    public void TransportPositionKeepsTheViewportSpotUnderTheOtherCamera()
    {
        var from = new GameObject("From").AddComponent<Camera>();
        from.orthographicSize = 1;
        var to = new GameObject("To").AddComponent<Camera>();
        to.orthographicSize = 2;
        to.transform.position = new Vector3(10, 200, -10);

        // Offsets are doubled because the second camera's orthographic size is 2 against 1, then
        // placed around that camera. So x 16/9 becomes 10 + 32/9 and y 0.5 becomes 200 + 1.
        Vector3 moved = Util.TransportPosition(new Vector3(16f / 9f, 0.5f, 3), from, to);
        Assert.Equal(new Vector3(10 + 32f / 9f, 201, 5), moved);
        UnityEngine.Object.DestroyImmediate(from.gameObject);
        UnityEngine.Object.DestroyImmediate(to.gameObject);
    }

    [Fact]
    public void EveryCharacterHasANameAndARole()
    {
        foreach (Enums.eCharacters character in Enum.GetValues(typeof(Enums.eCharacters)))
        {
            // Every eCharacters value needs a non-empty entry in both tables, which the dialog
            // screen reads by character.
            Assert.False(string.IsNullOrEmpty(Strings.CHARACTERS_NAMES[character]));
            Assert.False(string.IsNullOrEmpty(Strings.CHARACTERS_ROLES[character]));
        }
    }

    [Fact]
    public void PortuguesFollowsTheSystemLanguage()
    {
        // LANG is saved and restored in finally so other tests see the value they started with. A
        // pt_BR value turns Portugues on and en_US turns it off.
        string lang = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", "pt_BR.UTF-8");
            Assert.True(Strings.Portugues);
            Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
            Assert.False(Strings.Portugues);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", lang);
        }
    }

    [Fact]
    public void IncIntAndDecIntStartANewKeyFromZero()
    {
        // GUID-suffixed keys make sure both start unset. The counter goes 1, 3, 2, and the debt
        // goes from 0 to -3.
        string counter = "Counter_" + Guid.NewGuid(), debt = "Debt_" + Guid.NewGuid();
        PersistenceManager.Instance.IncInt(counter);
        PersistenceManager.Instance.IncInt(counter, 2);
        PersistenceManager.Instance.DecInt(counter);
        Assert.Equal(2, PersistenceManager.Instance.GetInt(counter));
        PersistenceManager.Instance.DecInt(debt, 3);
        Assert.Equal(-3, PersistenceManager.Instance.GetInt(debt));
    }
}
