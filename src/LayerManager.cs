using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Manager de l'adição, remoção e animação de layers.
/// </summary>
public class LayerManager : MonoBehaviour
{
    public static readonly int DEFAULT_HEIGHT = 1080;
    public static readonly int DEFAULT_WIDTH = 1920;
    public static readonly float MAGIC_NUMBER = 1;

    //Valor mágico, calculado manualmente, de acordo com a altura da primeira camada. Deve ser diferente conforme a resolução da tela
    private const float BASE_HEIGHT = 200;
    //Valor para dar profundidade entre camadas
    private const float HEIGHT_INC = 10;

    //Orthographic size necessário para que as camadas sejam configuradas corretamente para a resolução da tela
    private static float mRequiredOrtographicSize;

    /// <summary>
    /// Runs the first time LayerManager is touched and creates the single manager object, which
    /// DontDestroyOnLoad keeps across scene loads. The orthographic size must be computed before
    /// the normalized values, because they read it.
    /// </summary>
    static LayerManager()
    {
        GameObject managerObj = new GameObject("LayerManager");
        DontDestroyOnLoad(managerObj);
        Instance = managerObj.AddComponent<LayerManager>();
        CalculateRequiredOrtographicSize();
        CalculateNormalizedValues();
    }

    /// <summary>
    /// Instância visível globalmente.
    /// </summary>
    public static LayerManager Instance { get; private set; }

    /// <summary>
    /// Largura da tela. Caso estea no editor, retorna um valor default.
    /// </summary>
    public static int ScreenWidth { get { return Application.isPlaying ? Screen.width : 320; } }

    /// <summary>
    /// Altura da tela. Caso estea no editor, retorna um valor default.
    /// </summary>
    public static int ScreenHeight { get { return Application.isPlaying ? Screen.height : 480; } }

    /// <summary>
    /// Altura da tela normalizada para a resolução da câmera.
    /// </summary>
    public static float NormalizedScreenHeight { get; private set; }

    /// <summary>
    /// Largura da tela normalizada para a resolução da câmera.
    /// </summary>
    public static float NormalizedScreenWidth { get; private set; }

    /// <summary>
    /// Fator de normalização da altura da tela para a resolução da camera
    /// </summary>
    public static float ScreenHeightNormalizer { get; private set; }

    /// <summary>
    /// Fator de normalização da largura da tela para a resolução da camera
    /// </summary>
    public static float ScreenWidthNormalizer { get; private set; }

    /// <summary>
    /// Calcula o orthographic size necessário para a correta configuração dos layers.
    /// </summary>
    private static void CalculateRequiredOrtographicSize()
    {
        // At or below 1080 lines, the size scales with the aspect ratio relative to 1920x1080. For
        // 1024x768: 0.75 / 0.5625 gives a size of about 1.333. Any 16:9 resolution gives 1.
        if (ScreenHeight <= DEFAULT_HEIGHT)
        {
            float defaultAspect = 1.0F * DEFAULT_HEIGHT / DEFAULT_WIDTH;
            float currentAspect = 1.0F * ScreenHeight / ScreenWidth;
            float aspectCompensation = currentAspect / defaultAspect;
            mRequiredOrtographicSize = MAGIC_NUMBER * aspectCompensation;
        }
        else
        {
            // Above 1080 lines, the size scales with height. At twice the default or more it is
            // halved: 2160 lines gives 2, which is halved to 1.
            float powerCompensation = 1.0F * ScreenHeight / DEFAULT_HEIGHT;
            mRequiredOrtographicSize = MAGIC_NUMBER * powerCompensation;

            if (Util.Compare(powerCompensation, 2, .001f) >= 1)
                mRequiredOrtographicSize /= 2;
        }
    }

    private static void CalculateNormalizedValues()
    {
        // With a size of 1 on 1920x1080, the view is 2 units tall and about 3.556 wide. Each pixel
        // is then about 0.00185 units in both axes.
        float aspect = 1.0F * ScreenWidth / ScreenHeight;
        NormalizedScreenHeight = 2 * mRequiredOrtographicSize;
        NormalizedScreenWidth = NormalizedScreenHeight * aspect;
        ScreenWidthNormalizer = NormalizedScreenWidth / ScreenWidth;
        ScreenHeightNormalizer = NormalizedScreenHeight / ScreenHeight;
    }

    /// <summary>
    /// Destrói este objeto caso não esteja executando. Normalmente isto acontece no editor.
    /// </summary>
    public static void KillWhenInEditor()
    {
        // Only outside play mode. DestroyImmediate is used because deferred Destroy does not run
        // in the editor.
        if (!Application.isPlaying && Instance != null)
        {
            DestroyImmediate(Instance.gameObject);
            Instance = null;
        }
    }

    /// <summary>
    /// Registra um objeto recebedor de input na pilha.
    /// </summary>
    /// <param name="receivable">Objeto a registrar.</param>
    /// <param name="inputShallNotPass">True se o objeto será o único recebedor de input, False do contrário.</param>
    public void RegisterInputReceivableOnTop(IInputReceivable receivable, bool inputShallNotPass)
    {
        mInputManager.RegisterInputReceivableOnTop(receivable, inputShallNotPass);
    }

    /// <summary>
    /// Retira um objeto recebedor de input na pilha de controle.
    /// </summary>
    /// <param name="receivable">Objeto a retirar.</param>
    public void UnregisterInputReceivable(IInputReceivable receivable)
    {
        mInputManager.UnregisterInputReceivable(receivable);
    }

    private bool CheckSpritesCollections(GameObject gameObj)
    {
        return true;
    }

    /// <summary>
    /// Adiciona um layer na frente da pilha.
    /// </summary>
    /// <param name="layer">Tipo do layer a adicionar.</param>
    /// <param name="inputShallNotPass">True se o layer será o único a receber inputs.</param>
    /// <param name="dataPack">Informação para ser passada ao layer.</param>
    /// <param name="removePrevious">Indica se deve remover o outro layer preferência.</param>
    /// <returns>GameObjeto criado.</returns>
    public GameObject AddLayerOnTop(Layers layer, bool inputShallNotPass, object dataPack = null, bool removePrevious = true)
    {
        // The enum name is the prefab path under Resources/Layers, so each Layers value must match
        // a prefab of that name.
        GameObject newObject = Instantiate(Resources.Load("Layers/" + layer.ToString())) as GameObject;
        if (removePrevious)
        {           
            // The new object goes onto the stack before the current top displayed layer is
            // removed. destroy: false keeps the old layer in the stack so it can be restored
            // later.
            if (mLayerStack.Count > 0 && mLayersList.Count > 0)
            {
                mLayerStack.Add(newObject);
                RemoveTopLayer(destroy : false);
            }
            else
            {
                mLayerStack.Add(newObject);
            }
        }
        else
            mLayerStack.Add(newObject);

        // Layers live across scene loads, like the manager itself.
        DontDestroyOnLoad(newObject);
        return AddLayerOnTop(newObject, inputShallNotPass, dataPack);
    }

    /// <summary>
    /// Adiciona um layer na frente da pilha.
    /// </summary>
    /// <param name="newLayerObj">Layer a ser adicionado.</param>
    /// <param name="inputShallNotPass">True se o layer será o único a receber inputs.</param>
    /// <param name="dataPack">Informação para ser passada ao layer.</param>
    /// <returns>GameObjeto criado.</returns>
    public GameObject AddLayerOnTop(GameObject newLayerObj, bool inputShallNotPass, object dataPack = null)
    {
        var cam = newLayerObj.GetComponent<Camera> ();
        cam.enabled = true;

        // Camera, position and anchor setup happens only on a layer's first add. A layer restored
        // from the stack keeps its earlier placement.
        if (!newLayerObj.GetComponent<IInputReceivable>().Initialized)
        {
            newLayerObj.GetComponent<IInputReceivable>().Initialized = true;

            //ajustando na frente da pilha
            cam.orthographicSize = mRequiredOrtographicSize * cam.rect.height;
            // Clearing only depth lets the layers below stay visible. Depth equal to the stack
            // count draws later layers on top.
            cam.clearFlags = CameraClearFlags.Depth;
            cam.depth = mLayerStack.Count;
           
            // Each layer sits at its own height, so camera views do not overlap: 200 + 10 × stack
            // count, e.g. 220 with two stacked.
            newLayerObj.transform.position = new Vector3(0, BASE_HEIGHT + HEIGHT_INC * mLayerStack.Count, 0);

            //Atualiza as posições dos elementos de acordo com a câmera
            newLayerObj.GetComponentsInChildren<Anchor>().ForEach(anchorSon => anchorSon.ApplyAnchors(newLayerObj.transform.position));
           
            var layers = Util.GetChildren(newLayerObj.transform).Select(transf => transf.gameObject).ToArray();
            List<LayerSlice> slices = new List<LayerSlice>();
            slices.AddRange(layers.Select(sliceObj => sliceObj.GetComponent<LayerSlice>()));
            // Effects capture their rest position here, after anchors moved the slices.
            slices.ForEach(sliceScript => sliceScript.OnLayerPositionSet());
        }

        mLayersList.Add(newLayerObj);

        if (dataPack != null)
            newLayerObj.GetComponent<IInputReceivable>().OnDataPackReceived(dataPack);

        // Registered for input before the entry effect starts, but OrganizeEffects blocks input
        // until all transitions finish.
        mInputManager.RegisterInputReceivableOnTop(newLayerObj.GetComponent<IInputReceivable>(), inputShallNotPass);
        OrganizeEffects(newLayerObj, false);
        
        return newLayerObj;
    }

    private bool IsLayerUnderAdding(GameObject layer)
    {
        // A false flag in the key marks an entering transition.
        return mTransitioningLayers.Any(kvp => kvp.Key.Key == layer && !kvp.Key.Value);
    }

    
    /// <summary>
    /// Remove um layer.
    /// </summary>
    /// <param name="layer">Layer a ser removido.</param>
    /// <param name="unstackPrevious">True caso queira restaurar a camada anterior.</param>
    /// <param name="destroy">True caso queira que o GameObjeto que contém o layer seja destruido.</param>
    public void RemoveLayer(GameObject layer, bool unstackPrevious = false, bool destroy = false)
    {
        int indexOfLayer = mLayersList.IndexOf(layer);
        RemoveLayer(indexOfLayer, unstackPrevious, destroy);
    }

    /// <summary>
    /// Remove o layer que está no topo da pilha.
    /// </summary>
    /// <param name="unstackPrevious">True caso queira restaurar a camada anterior.</param>
    /// <param name="destroy">True caso queira que o GameObjeto que contém o layer seja destruido.</param>
    public void RemoveTopLayer(bool unstackPrevious = false, bool destroy = false)
    {
        int indexOfLayer = mLayersList.Count - 1;
        RemoveLayer(indexOfLayer, unstackPrevious, destroy);
    }


    /// <summary>
    /// Remove o layer.
    /// </summary>
    /// <param name="index">Layer a ser removido.</param>
    /// <param name="unstackPrevious">True caso queira restaurar a camada anterior.</param>
    /// <param name="removeAndDestroy">True caso queira que o GameObjeto que contém o layer seja destruido.</param>
    public void RemoveLayer(int index, bool unstackPrevious = false, bool removeAndDestroy = false)
    {
        GameObject layerObj = mLayersList[index];

        // Set before any queueing, so the flag still holds when a deferred removal or the end of
        // the effect reads it.
        layerObj.GetComponent<IInputReceivable>().RemoveAndDestroy = removeAndDestroy;

        // A layer still animating in cannot start leaving yet. It is queued and removed from
        // Update once a transition finishes.
        if (IsLayerUnderAdding(layerObj))
        {
            mRemovalQueue.Add(layerObj);
        }
        else
        {
            mLayersList.RemoveAt(index);
            mInputManager.UnregisterInputReceivable(layerObj.GetComponent<IInputReceivable>());
           
            if (removeAndDestroy)
            {
                mCurrentDepth--;
                mCurrentHeight -= HEIGHT_INC;
            }

            OrganizeEffects(layerObj, true);
        }

        if (unstackPrevious)
        {
            // Restores the layer just below this one in the stack as the input-exclusive top. The
            // layer must not be first in the stack.
            AddLayerOnTop(mLayerStack[mLayerStack.IndexOf(layerObj) - 1], true);
        }

        // Only destroyed layers leave the stack. Hidden ones stay so they can be restored.
        if(layerObj.GetComponent<IInputReceivable>().RemoveAndDestroy)
            mLayerStack.Remove(layerObj);
    }

    /// <summary>
    /// Destroi todas as camadas da pilha que não estão sendo exibidas.
    /// </summary>
    public void DestroyHiddenStackedLayers()
    {
        // Always keeps at least one entry. It stops at the first stacked layer still displayed, so
        // only the oldest hidden layers are destroyed.
        while (mLayerStack.Count > 1)
        {
            if (mLayersList.Contains(mLayerStack[0]))
                break;

            Destroy(mLayerStack[0]);
            mLayerStack.RemoveAt(0);
        }
    }

    private void OrganizeEffects(GameObject layerObj, bool removing)
    {
        var layers = Util.GetChildren(layerObj.transform).Select(transf => transf.gameObject).ToArray();
        
        List<LayerSlice> slices = new List<LayerSlice>();
        slices.AddRange(layers.Select(sliceObj => sliceObj.GetComponent<LayerSlice>()));
        // Entering slices run in ascending InsertionOrder and leaving slices in descending order.
        slices.Sort(delegate(LayerSlice layer1, LayerSlice layer2)
        {
            if (layer1.InsertionOrder < layer2.InsertionOrder)
                return removing ? 1 : -1;
            else if (layer1.InsertionOrder == layer2.InsertionOrder)
                return 0;
            else
                return removing ? -1 : 1;
        });

        slices.ForEach(slice => slice.Init(removing));
        if (removing)
        {
            // After Init, every leaving slice gets the same order, so Update animates them all as
            // one group.
            slices.ForEach(slice =>slice.InsertionOrder = 1 );
        }

        // Keyed by the layer and its direction. Adding the same layer in the same direction twice
        // while it is still animating makes Dictionary.Add throw.
        mTransitioningLayers.Add(new KeyValuePair<GameObject,bool>(layerObj,removing), slices);

        // All input is blocked while any layer is animating.
        mInputManager.IsInputBlocked = mTransitioningLayers.Count != 0;
    }

    private void Update()
    {
        mInputManager.Update(Time.deltaTime);

        for (int i = 0; i < mTransitioningLayers.Count; i++)
        {
            List<LayerSlice> thisTransitioningLayer = mTransitioningLayers.ElementAt(i).Value;
            KeyValuePair<GameObject, bool> kvp = mTransitioningLayers.ElementAt(i).Key;

            GameObject key = kvp.Key;
            
            bool removing = kvp.Value;

            // Only the leading group of slices that share the first slice's InsertionOrder
            // advances. Later groups wait until the leading group has been removed.
            int insertionOrder = thisTransitioningLayer[0].InsertionOrder;

            for (int j = 0; j < thisTransitioningLayer.Count; j++)
            {
                if (thisTransitioningLayer[j].InsertionOrder != insertionOrder) break;

                if (thisTransitioningLayer[j].CustomUpdate(Time.deltaTime))
                {
                    thisTransitioningLayer.RemoveAt(j);
                    j--;
                }
            }

            //caso o sistema tenha terminado a corrotina de movimentação do layer
            if (thisTransitioningLayer.Count == 0)
            {
                // Notifies the layer before its camera is disabled or the object is destroyed.
                key.GetComponent<IInputReceivable>().OnLayerEffectFinished(removing);

                if (removing)
                {
                    if(key.GetComponent<IInputReceivable>().RemoveAndDestroy)
                        Destroy(key);
                    // Hidden layers stop rendering but keep their object for a later restore.
                    key.GetComponent<Camera>().enabled = false;
                }

                mTransitioningLayers.Remove(kvp);
                i--;

                mInputManager.IsInputBlocked = mTransitioningLayers.Count != 0;

                // Only one queued removal is started per finished transition.
                if (mRemovalQueue.Count > 0)
                {
                    GameObject newKey = mRemovalQueue[0];
                    mRemovalQueue.RemoveAt(0);
                    RemoveLayer(newKey, false, newKey.GetComponent<IInputReceivable>().RemoveAndDestroy);
                }
            }
        }
    }


    /// <summary>
    /// Enum de layers. São os nomes dos prefabs em Resources/Layers.
    /// </summary>
    public enum Layers
    {
        DialogScreen,ChoiceScreen,ControlsScreen
    }

    private InputManager mInputManager = new InputManager();

    private List<GameObject> mLayersList = new List<GameObject>();

    private float mCurrentHeight = BASE_HEIGHT;

    private int mCurrentDepth = 0;

    private Dictionary<KeyValuePair<GameObject,bool>, List<LayerSlice>> mTransitioningLayers = new Dictionary<KeyValuePair<GameObject,bool>, List<LayerSlice>>(); //false=adicionando, true=removendo

    private List<GameObject> mRemovalQueue = new List<GameObject>();

    private List<GameObject> mLayerStack = new List<GameObject>();

    private GameObject mCurrentlyOpenedLoading;
}
