/*
 * Plays a Dialog one speech at a time with a typewriter effect, showing the speaker's name, role
 * and animation. After each speech it waits for a click or a fixed time before the next.
 * OnDataPackReceived starts it. Update then steps a phase machine from Writing through the waiting
 * phases to Finished, which dismisses the screen and may open a choice screen. Interaction,
 * fast-forward and the background button either reveal the whole speech at once or count as a
 * click. Character widths for wrapping are measured once and shared by every instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DialogScreen : IInputReceivable
{
    /// <summary>
    /// Seconds between typed characters; Update adds at most one character per frame, so slow
    /// frames type more slowly.
    /// </summary>
    private const float CHARACTER_INTERVAL = 0.025f;
    private float MAX_LINE_LENGTH = 2f;
    /// <summary>
    /// Seconds each finished speech stays on screen in Timed mode.
    /// </summary>
    private const float DURATION = 3;
    private const int MAX_LINE_QTT = 3;

    private readonly char BLANK = char.Parse(" ");
    private readonly char NEWLINE = char.Parse("\n");

    public GameObject CharacterObj, TextObj, CharNameObj, CharRoleObj;
    private Dialog mDialog;
    private tk2dSpriteAnimator mCharacterAnimator;
    private tk2dTextMesh mText, mCharName, mCharRole;
    private int mCurrentSpeechIndex = -1;
    private int mCurrentTextIndex = -1;
    private string mCompleteString = string.Empty;
    private eDialogScrenPhases mCurrentPhase;
    /// <summary>
    /// Set by Next, Ok and fast-forward; the waiting phases consume it and clear it.
    /// </summary>
    private bool mButtonClicked = false;
    /// <summary>
    /// Shared by the typing timer and the Timed wait; reset to zero whenever a speech finishes
    /// typing.
    /// </summary>
    private float mElapsed = 0f;
    private Enums.eDialogModes mDialogMode;

    private void CalculateCharactersLength()
    {
        // The static flag is set first, so widths are measured only from the first instance's text
        // mesh, which is then emptied.
        if (!sCalculatedCharactersLength)
        {
            sCalculatedCharactersLength = true;
            var tk2dTextMesh = TextObj.GetComponent<tk2dTextMesh>();
            sCharactersLength = Util.CreateCharactersLengthDictionary(tk2dTextMesh);
            tk2dTextMesh.text = string.Empty;
            tk2dTextMesh.Commit();
        }
    }

    private static bool sCalculatedCharactersLength = false;
    private static Dictionary<char, float> sCharactersLength = new Dictionary<char, float>();

    private void Awake()
    {
        mCharacterAnimator = CharacterObj.GetComponent<tk2dSpriteAnimator>();
        mText = TextObj.GetComponent<tk2dTextMesh>();
        mCharName = CharNameObj.GetComponent<tk2dTextMesh>();
        mCharRole = CharRoleObj.GetComponent<tk2dTextMesh>();

        RegisterButtonAction("NextButton", () => { }, () => { mButtonClicked = true; });
        RegisterButtonAction("OkButton", () => { }, () => { mButtonClicked = true; });
        RegisterButtonAction("FastForwardBtn", () => { }, () => FastForwardButtonAction());
        RegisterButtonAction("ImageBGBtn", () => { }, () => FastForwardButtonAction());

        InputRedirecter.Instance.InteractionPressed += HandleInteractionPressed;
    }

    private void OnDestroy()
    {
        InputRedirecter.Instance.InteractionPressed -= HandleInteractionPressed;
    }

    void HandleInteractionPressed(object sender, System.EventArgs e)
    {
        FastForwardButtonAction();
    }

    private void FastForwardButtonAction()
    {
        // Mirrors the end-of-typing step in Update, but puts the full formatted string on screen
        // at once.
        if (mCurrentPhase == eDialogScrenPhases.Writing)
        {
            mText.text = mCompleteString;
            mText.Commit();
            PlayCurrentCharacterAnim(false);
            mCurrentTextIndex = 0;
            mCurrentSpeechIndex++;
            mElapsed = 0.0f;
            // Timed mode never waits for input; in the other mode the next phase depends on
            // whether that was the last speech.
            if (mDialogMode == Enums.eDialogModes.Timed)
                mCurrentPhase = eDialogScrenPhases.WaitingForTime;
            else if (mCurrentSpeechIndex == mDialog.Speeches.Length)
                mCurrentPhase = eDialogScrenPhases.WaitingForFinishInput;
            else
                mCurrentPhase = eDialogScrenPhases.WaitingForNextInput;
        }
        else if (mCurrentPhase == eDialogScrenPhases.WaitingForFinishInput || mCurrentPhase == eDialogScrenPhases.WaitingForNextInput)
            mButtonClicked = true;
    }

    public override void OnDataPackReceived(object dataPack)
    {
        mDialog = DialogManager.Instance.GetDialog((dataPack as DialogDataPack).DialogType);
        mDialogMode = (dataPack as DialogDataPack).DialogMode;

        // A dialog with no speeches fails on the first speech lookup below.
        mCurrentSpeechIndex = 0;
        mCurrentTextIndex = 0;
        CalculateCharactersLength();
        mCurrentPhase = eDialogScrenPhases.Writing;

        PlayCurrentCharacterAnim(true);
        mText.text = string.Empty;
        mText.Commit();

        CheckSpeechLines();
    }

    private void CheckSpeechLines()
    {
        // Each unlocked fact is saved as 1 under FactUnlocked_ plus its enum name, e.g.
        // FactUnlocked_Wife_UnhappyMarriage; good and bad facts share this prefix.
        mDialog.Speeches[mCurrentSpeechIndex].UnlockedBadFacts.ForEach((badFact) =>
            PersistenceManager.Instance.SetInt("FactUnlocked_" + badFact.ToString(), 1)
        );

        mDialog.Speeches[mCurrentSpeechIndex].UnlockedGoodFacts.ForEach((goodFact) =>
            PersistenceManager.Instance.SetInt("FactUnlocked_" + goodFact.ToString(), 1)
        );

        // Wraps at line length 2 using the shared width table; the result is the string Update
        // types out.
        mCompleteString = Util.FormatTk2dText(mText, MAX_LINE_LENGTH, mDialog.Speeches[mCurrentSpeechIndex].Text, sCharactersLength);
    }

    private void PlayCurrentCharacterAnim(bool loop)
    {
        // The character's enum name is also the animation clip name, e.g. Wife plays the clip
        // Wife.
        string speechName = mDialog.Speeches[mCurrentSpeechIndex].Character.ToString();
        mCharName.text = Strings.CHARACTERS_NAMES[mDialog.Speeches[mCurrentSpeechIndex].Character];
        mCharName.Commit();
        mCharRole.text = Strings.CHARACTERS_ROLES[mDialog.Speeches[mCurrentSpeechIndex].Character];
        mCharRole.Commit();
        mCharacterAnimator.Play(speechName);
        // Non-looping calls start the clip and stop it at once, so the speaker stops animating
        // once the text is complete.
        if (!loop)
            mCharacterAnimator.Stop();
    }

    private void Update()
    {
        switch (mCurrentPhase)
        {
            // Default phase, being the first enum member, so nothing happens before a data pack
            // arrives.
            case eDialogScrenPhases.NotStartedYet:
                break;
            case eDialogScrenPhases.Writing:
                mElapsed += Time.deltaTime;
                if (mElapsed >= CHARACTER_INTERVAL)
                {
                    // Subtracting keeps the leftover time: 0.03 s elapsed types one character and
                    // carries 0.005 s into the next frame.
                    mElapsed -= CHARACTER_INTERVAL;
                    mText.text += mCompleteString[mCurrentTextIndex];
                    mText.Commit();
                    mCurrentTextIndex++;
                    if (mCurrentTextIndex == mCompleteString.Length)
                    {
                        PlayCurrentCharacterAnim(false);
                        mCurrentTextIndex = 0;
                        // Advanced after the animation call, so that call still reads the speech
                        // just typed; from here on the index points at the next speech.
                        mCurrentSpeechIndex++;
                        mElapsed = 0.0f;
                        if (mDialogMode == Enums.eDialogModes.Timed)
                            mCurrentPhase = eDialogScrenPhases.WaitingForTime;
                        else if (mCurrentSpeechIndex == mDialog.Speeches.Length)
                            mCurrentPhase = eDialogScrenPhases.WaitingForFinishInput;
                        else
                            mCurrentPhase = eDialogScrenPhases.WaitingForNextInput;
                    }
                }
                break;
            case eDialogScrenPhases.WaitingForNextInput:
                if (mButtonClicked)
                {
                    mButtonClicked = false;
                    mText.text = string.Empty;
                    mText.Commit();
                    // The speech index was already advanced, so this shows and formats the next
                    // speech.
                    PlayCurrentCharacterAnim(true);
                    mCurrentPhase = eDialogScrenPhases.Writing;
                    CheckSpeechLines();
                }
                break;
            case eDialogScrenPhases.WaitingForFinishInput:
                if (mButtonClicked)
                {
                    mButtonClicked = false;
                    mCurrentPhase = eDialogScrenPhases.Finished;
                }
                break;
            case eDialogScrenPhases.WaitingForTime:
                mElapsed += Time.deltaTime;
                if (mElapsed >= DURATION)
                {
                    mElapsed = 0.0f;
                    if (mCurrentSpeechIndex == mDialog.Speeches.Length)
                        mCurrentPhase = eDialogScrenPhases.Finished;
                    else
                    {
                        mText.text = string.Empty;
                        mText.Commit();
                        PlayCurrentCharacterAnim(true);
                        mCurrentPhase = eDialogScrenPhases.Writing;
                        CheckSpeechLines();
                    }
                }
                break;
            case eDialogScrenPhases.Finished:
				// An EndingDialog also reloads the currently loaded level.
				if (mDialog.GetType() == typeof(EndingDialog))
					Application.LoadLevel(Application.loadedLevel);

                DialogCaller.Instance.Dismiss(false);
                if (mDialog.mFollowingChoice != null)
                {
                    ChoiceScreenCaller.Instance.Call(mDialog.mFollowingChoice);
                }
                // PostFinished makes the closing steps above run only once.
                mCurrentPhase = eDialogScrenPhases.PostFinished;
                break;
            case eDialogScrenPhases.PostFinished:
                break;
        }
    }

    private enum eDialogScrenPhases
    {
        NotStartedYet, Writing, WaitingForNextInput, WaitingForFinishInput, WaitingForTime, Finished, PostFinished
    }
}
