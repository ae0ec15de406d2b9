/*
 * Shows the options of one MultipleChoices as a vertical list of text meshes and moves a highlight
 * and an arrow with vertical input. On interaction it closes itself and opens the chosen option's
 * dialog. OnDataPackReceived must run first: it fetches the shared choice set, clones the template
 * text once per extra option, stacks them downward and selects the first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChoiceScreen : IInputReceivable
{
    public GameObject Choice01Obj, SelectionArrowObj;
    private MultipleChoices mMultipleChoice;
    private GameObject[] mChoiceObjs;
    private Dictionary<char, float> mCharactersLength;
    private Color mHighlightColor = new Color(175f / 255f, 8f / 255f, 8f / 255f);

    /// <summary>
    /// Stays -1 until a data pack arrives; after that it stays within 0 to option count minus one,
    /// because IncIndex and DecIndex wrap.
    /// </summary>
    private int mCurrentlySelectedChoiceIndex = -1;

    private const float MOVEMENT_THRESHOLD = 0.1f;

    private void Awake()
    {
        // Both actions of these buttons are empty, so they do nothing on this screen.
        RegisterButtonAction("NextButton", () => { }, () => { });
        RegisterButtonAction("OkButton", () => { }, () => { });
        RegisterButtonAction("FastForwardBtn", () => { }, () => { });

        InputRedirecter.Instance.InteractionPressed += HandleInteractionPressed;
        InputRedirecter.Instance.VerticalAxisKeyDown += HandleVerticalAxisKeyDown;
    }

    private void OnDestroy()
    {
        InputRedirecter.Instance.InteractionPressed -= HandleInteractionPressed;
        InputRedirecter.Instance.VerticalAxisKeyDown -= HandleVerticalAxisKeyDown;
    }

    void HandleVerticalAxisKeyDown (object sender, InputRedirecter.AxisKeyEventArgs e)
    {
        // Options are stacked downward, so a negative direction selects the option below and any
        // other direction selects the one above.
        if (e.Direction < 0f)
            IncIndex();
        else
            DecIndex();
    }

    void HandleInteractionPressed(object sender, System.EventArgs e)
    {
        ChoiceScreenCaller.Instance.Dismiss();
        DialogCaller.Instance.Call(mMultipleChoice.mChoices[mCurrentlySelectedChoiceIndex].FollowingDialogType, Enums.eDialogModes.NextOk);
    }

    public override void OnDataPackReceived(object dataPack)
    {
        mMultipleChoice = ChoicesManager.Instance.GetMultipleChoice((dataPack as ChoiceScreenDatapack).MultipleChoiceType);

        mChoiceObjs = new GameObject[mMultipleChoice.mChoices.Length];

        // An empty choice array fails here at index 0, so every choice set needs at least one
        // option.
        mChoiceObjs[0] = Choice01Obj;
        for (int i = 1; i < mMultipleChoice.mChoices.Length; i++)
        {
            mChoiceObjs[i] = Instantiate(Choice01Obj) as GameObject;
            mChoiceObjs[i].transform.parent = Choice01Obj.transform.parent;
            mChoiceObjs[i].transform.position = Choice01Obj.transform.position;
        }

        mCharactersLength = Util.CreateCharactersLengthDictionary(mChoiceObjs[0].GetComponent<tk2dTextMesh>());

        // Running offset: each option moves down by the total height of those above it, e.g.
        // heights 0.3 and 0.5 put the third option 0.8 below the first.
        float lastOffsetY = 0f;
        for (int i = 0; i < mMultipleChoice.mChoices.Length; i++)
        {
            mChoiceObjs[i].transform.position = new Vector3(mChoiceObjs[i].transform.position.x, mChoiceObjs[i].transform.position.y + lastOffsetY, mChoiceObjs[i].transform.position.z);
            mChoiceObjs[i].GetComponent<tk2dTextMesh>().text = Util.FormatTk2dText(mChoiceObjs[i].GetComponent<tk2dTextMesh>(), 1.8f, mMultipleChoice.mChoices[i].Text, mCharactersLength);
            // Committed before measuring, so the height used for the next offset is that of the
            // wrapped text.
            mChoiceObjs[i].GetComponent<tk2dTextMesh>().Commit();
            lastOffsetY -= MeshUtility.GetSize(mChoiceObjs[i], true, false).y;
        }

        mCurrentlySelectedChoiceIndex = 0;
        ConfigSelection();
    }

    private void IncIndex()
    {
        mCurrentlySelectedChoiceIndex++;
        if (mCurrentlySelectedChoiceIndex >= mChoiceObjs.Length)
            mCurrentlySelectedChoiceIndex = 0;
        ConfigSelection();
    }

    private void DecIndex()
    {
        mCurrentlySelectedChoiceIndex--;
        if (mCurrentlySelectedChoiceIndex < 0)
            mCurrentlySelectedChoiceIndex = mChoiceObjs.Length - 1;
        ConfigSelection();
    }

    private void ConfigSelection()
    {
        for (int i = 0; i < mChoiceObjs.Length; i++)
        {
            if (i == mCurrentlySelectedChoiceIndex)
                mChoiceObjs[i].GetComponent<tk2dTextMesh>().color = mHighlightColor;
            else
                mChoiceObjs[i].GetComponent<tk2dTextMesh>().color = Color.black;
            mChoiceObjs[i].GetComponent<tk2dTextMesh>().Commit();
        }

        // The arrow sits left of the selected option and half its height lower: an option at (1,
        // 2) with arrow width 0.2 and option height 0.4 puts the arrow at (0.85, 1.79).
        SelectionArrowObj.transform.position = new Vector3(mChoiceObjs[mCurrentlySelectedChoiceIndex].transform.position.x - MeshUtility.GetSize(SelectionArrowObj, true, false).x/2 - 0.05f, mChoiceObjs[mCurrentlySelectedChoiceIndex].transform.position.y - MeshUtility.GetSize(mChoiceObjs[mCurrentlySelectedChoiceIndex], true, false).y/2 - 0.01f, SelectionArrowObj.transform.position.z);
    }
}
