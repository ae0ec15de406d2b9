/*
 * Shared base for characters; adds nothing beyond Interactable's beacon and dialog.
 */
using UnityEngine;

public abstract class NPC : Interactable
{

}
