using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Shows one dialog at a time; other requests wait in the queue in arrival order.
/// </summary>
public class DialogCaller
{
    static DialogCaller()
    {
        Instance = new DialogCaller();
    }

    public static DialogCaller Instance { get; private set; }

    public event EventHandler<DialogDimissedEventArgs> DialogDismissed;

    // atributo que guarda a caixa de dial‚Ào atualmente na tela, usado para a neutralizaá∆o de uma diferencia que havia no comodulo antigo DialogScreen entre os campos mCurrentDialogBoxLayer e mCurrentDialogBox. De acordo com a documentaá∆o do DialogScreen o único campo necess·rio Ç o mCurrentDialogBoxLayer
    private GameObject mCurrentlyOpenedLayer;

    // atributos usados para recuperar informaá‚es da queue apÛs a finalizaá∆o do dial·go atual
    private Type mCurrentDialogType;
    private Enums.eDialogModes mCurrentDialogMode;

    //queue de dial·gos e seus respectivos parametros para execuá∆o
    private List<KeyValuePair<Type, Enums.eDialogModes>> mQueue = new List<KeyValuePair<Type, Enums.eDialogModes>>();

    /// <summary>
    /// Calls dialog in the screen, if there is no dialog currently on screen, otherwise it adds the dialog to the queue
    /// </summary>
    /// <param name="dialogType">The type of the dialog to be shown</param>
    /// <param name="dialogMode">Mode of the dialog. Can be "Timed" or "InteractionBased"</param>
    public void Call(Type dialogType, Enums.eDialogModes dialogMode)
    {
        // verifica se name j· existe na queue, e n∆o existe o currentName, para garantir ue n∆o exista duplicatas na queue.

        if (mCurrentlyOpenedLayer != null)
        {
            // A type already on screen or already waiting is dropped, so each type appears at most
            // once.
            bool _contains = false;
            if (mCurrentDialogType == dialogType)
                _contains = true;
            
            foreach (KeyValuePair<Type, Enums.eDialogModes> _keyValuePair in mQueue)
            {
                if (_keyValuePair.Key == dialogType)
                {
                    _contains = true;
                    break;
                }
            }

            // se cair na situaá∆o de name N√O esta na queue e N√O Ç o currentlyOpened, Ç entao adicionado na queue
            if (!_contains)
                mQueue.Add(new KeyValuePair<Type, Enums.eDialogModes>(dialogType, dialogMode));
        }
        else
        {
            // Timed dialogs pass false and all others true as the second argument.
            mCurrentlyOpenedLayer = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.DialogScreen, (dialogMode == Enums.eDialogModes.Timed) ? false : true, new DialogDataPack(dialogType, dialogMode));

            // para poder recuperar mCurrentDialogMode e mCurrentDialogName da queue apÛs a finalizaá∆o do comodulo de dial·go atual.
            mCurrentDialogType = dialogType;
            mCurrentDialogMode = dialogMode;
        }
    }

    /// <summary>
    /// Dismisses (Closes) a dialog being shown in the screen. And can also clear all the queued dialogs (recommended)
    /// It raises DialogDismissed to inform that the dialog was ended.
    /// </summary>
    public void Dismiss(bool clearQueue)
    {
        if (mCurrentlyOpenedLayer != null)
        {
            if (DialogDismissed != null)
            {
                // Raised before the layer is removed, so handlers can still reach the layer
                // object.
                DialogDismissed(this, new DialogDimissedEventArgs(mCurrentlyOpenedLayer, mCurrentDialogType, mCurrentDialogMode));
            }

            LayerManager.Instance.RemoveLayer(mCurrentlyOpenedLayer, false, true);

            // zerar o currentOpenedDialog por padrao
            mCurrentlyOpenedLayer = null;

            // Caso seja diferente de recebido true como parametro na funá∆o Dismiss
            if (clearQueue == false)
            {
                // verifico se h· alguma coisa no array de dialogos
                if (mQueue.Count > 0)
                {
                    // recebo o primeiro dado
                    KeyValuePair<Type, Enums.eDialogModes> firstData = mQueue[0];


                    // removo o primeiro dado da lista  que foi recebido
                    mQueue.RemoveAt(0);

                    // utilizo diretamente o Call. A logica de name dentro do Call ir· adaptar para o currentName, namePassedAsParameter, etc.
                    Call(firstData.Key, firstData.Value);

                }
            }
            else
            {
                // With clearQueue true, every waiting dialog is dropped and nothing opens next.
                mQueue.Clear();
            }
        }
    }

    public bool GetDialogOpened()
    {
        return mCurrentlyOpenedLayer != null;
    }

    // parametros que ser√o retornados para DialogDismissed (e por tananto para todos os comodulos que implementam os m·todos como parametros)
    public class DialogDimissedEventArgs : EventArgs
    {
        public DialogDimissedEventArgs(GameObject dialogLayerObj, Type dialogType, Enums.eDialogModes dialogMode)
        {
            DialogLayerObj = dialogLayerObj;
            CurrentDialogType = dialogType;
            CurrentDialogMode = dialogMode;
        }

        public GameObject DialogLayerObj { get; private set; }
        public Type CurrentDialogType { get; private set; }
        public Enums.eDialogModes CurrentDialogMode { get; private set; }


    }

}
