/*
 * Checks ScrollingArea's touch handling on content holding a tall text mesh, with the window's
 * bottom one unit below. Drags move the content by the finger's pixel delta times
 * LayerManager.ScreenHeightNormalizer, and overflow past a limit is damped. A release keeps
 * coasting, slows down and springs back inside the 0 to 2 range.
 */
using System;
using UnityEngine;
using Xunit;

public class ScrollingAreaTests : IDisposable
{
    private readonly ScrollingArea mArea;

    /// <summary>Content 3 units tall in a window 1 unit tall: it scrolls from y 0 up to y 2.</summary>
    public ScrollingAreaTests()
    {
        var content = new GameObject("Content");
        var text = new GameObject("Text").AddComponent<tk2dTextMesh>();
        // Ten lines of x plus twenty more newlines give 30 lines of text, and Commit applies the
        // text to the mesh.
        text.text = string.Join("\n", new string('x', 10).ToCharArray()) + string.Concat(new string('\n', 20));
        text.Commit();
        text.transform.parent = content.transform;
        mArea = content.AddComponent<ScrollingArea>();
        mArea.ScrollAreaBottom = new GameObject("Bottom");
        mArea.ScrollAreaBottom.transform.localPosition = new Vector3(0, -1, 0);
        Game.Frames(0.02f);
    }

    public void Dispose()
    {
        UnityEngine.Object.DestroyImmediate(mArea.ScrollAreaBottom);
        UnityEngine.Object.DestroyImmediate(mArea.gameObject);
    }

    /// <summary>
    /// The scroll position is the content's local y.
    /// </summary>
    private float Y { get { return mArea.transform.localPosition.y; } }

    /// <summary>
    /// The touch keeps a fixed x because only y matters to the drag.
    /// </summary>
    private static Vector3 Finger(float y) { return new Vector3(960, y, 0); }

    [Fact]
    public void ADragMovesTheContentWithTheFingerAndPastALimitTheOverflowIsDamped()
    {
        mArea.OnTouchBegan(Finger(500), Vector3.zero, false);
        mArea.OnTouchMoved(Finger(600));
        // A 100-pixel move up inside the range moves the content exactly 100 times the normalizer.
        Assert.Equal(100 * LayerManager.ScreenHeightNormalizer, Y, 4);

        mArea.OnTouchMoved(Finger(400));
        // Dragging below 0 makes y negative, but by less than the undamped 100 pixels would.
        Assert.InRange(Y, -100 * LayerManager.ScreenHeightNormalizer + 0.01f, -0.01f);
        mArea.OnTouchMoved(Finger(-2000));
        // Even a 2500-pixel drag past the bottom only reaches -0.32, so the overflow is damped
        // rather than linear.
        Assert.Equal(-0.32f, Y, 4);

        mArea.OnTouchEnded(Finger(-2000));
        // After release the content springs back to within 0.02 above the 0 limit.
        Game.Frames(1.5f);
        Assert.InRange(Y, 0f, 0.02f);
    }

    [Fact]
    public void WithAButtonPressedTheDragStartsOnlyPastTheThreshold()
    {
        // With a button pressed, 10 pixels is under the threshold: OnTouchMoved returns false and
        // nothing moves. At 40 pixels it returns true and the full 40 apply, not just the excess.
        mArea.OnTouchBegan(Finger(500), Vector3.zero, true);
        Assert.False(mArea.OnTouchMoved(Finger(510)));
        Assert.Equal(0f, Y);
        Assert.True(mArea.OnTouchMoved(Finger(540)));
        Assert.Equal(40 * LayerManager.ScreenHeightNormalizer, Y, 4);
    }

    [Fact]
    public void AReleaseCoastsDeceleratesAndSpringsBackIntoRange()
    {
        mArea.OnTouchBegan(Finger(0), Vector3.zero, false);
        // Six 40-pixel steps, each after a 0.02 s frame, give the release a fast upward speed.
        for (int i = 1; i <= 6; i++)
        {
            Game.Frames(0.02f);
            mArea.OnTouchMoved(Finger(40 * i));
        }
        mArea.OnTouchEnded(Finger(240));
        float released = Y;

        float highest = Y;
        for (int i = 0; i < 240; i++)
        {
            Game.Frames(0.02f);
            highest = Math.Max(highest, Y);
        }
        // Over 240 frames of 0.02 s it overshoots the top limit of 2 but stays under 2.4. It was
        // still below 0.5 at release, and it settles just under 2.
        Assert.True(highest > 2f, "coasts past the top");
        Assert.True(highest < 2.4f, "decelerates past the limit");
        Assert.True(released < 0.5f);
        Assert.InRange(Y, 1.98f, 2f);
    }
}
