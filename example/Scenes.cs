// The host's part, which Unity does for the game: the two scenes it would load, built in code.
// Level 0 is the title, level 1 the town that SpacePlay loads by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    public static readonly Type[] TOWNSFOLK = { typeof(Wife), typeof(Lover), typeof(LoversHusband), typeof(Secretary), typeof(Driver), typeof(Friend),
                                                typeof(Priest), typeof(Butcher), typeof(Police), typeof(Police02), typeof(Newsman), typeof(Madman) };

    public static GameObject Detective { get; private set; }
    public static GameObject MainCamera { get; private set; }
    public static List<NPC> Townsfolk { get; private set; }
    public static GameObject[] Roofs { get; private set; }

    public static void Register()
    {
        PlayerLoop.RegisterScene("Title", BuildTitle);
        PlayerLoop.RegisterScene("Teste_tile", BuildTown);
    }

    private static void BuildTitle()
    {
        Detective = null;
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("SpacePlay").AddComponent<SpacePlay>();
    }

    /// <summary>
    /// The detective starts at (7, -2) between two rows of six townsfolk, two units apart, at
    /// z 1 and z -5; a building's door lies to the east, at x 13.
    /// </summary>
    private static void BuildTown()
    {
        Detective = new GameObject("Detective");
        Detective.transform.position = new Vector3(7, 0, -2);
        Detective.AddComponent<tk2dSprite>();
        Detective.AddComponent<tk2dSpriteAnimator>();
        Detective.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1, 0.5f);
        Detective.AddComponent<CharacterMovementController>();

        MainCamera = new GameObject("Main Camera");
        MainCamera.transform.position = new Vector3(7, 4, -5);
        MainCamera.AddComponent<Camera>();
        MainCamera.AddComponent<CameraMovement>().Character = Detective;

        Townsfolk = new List<NPC>();
        for (int i = 0; i < TOWNSFOLK.Length; i++)
        {
            // Built inactive, so that Awake finds the beacon set, as in a loaded scene.
            var townsperson = new GameObject(TOWNSFOLK[i].Name);
            townsperson.SetActive(false);
            townsperson.transform.position = new Vector3(1 + 2 * (i % 6), 0, i < 6 ? 1 : -5);
            var range = townsperson.AddComponent<BoxCollider>();
            range.size = new Vector3(1.5f, 1, 1.5f);
            range.isTrigger = true;
            var beacon = new GameObject("Beacon");
            beacon.transform.parent = townsperson.transform;
            beacon.transform.localPosition = new Vector3(0, 1.2f, 0);
            var npc = (NPC)townsperson.AddComponent(TOWNSFOLK[i]);
            npc.Beacon = beacon;
            townsperson.SetActive(true);
            Townsfolk.Add(npc);
        }

        var roof = new GameObject("Roof");
        roof.transform.position = new Vector3(15, 3, -2);
        var chimney = new GameObject("Chimney");
        chimney.transform.position = new Vector3(16, 4, -2);
        Roofs = new[] { roof, chimney };
        AddRoofTrigger<ActivateRoofTrigger>("DoorOutside", 12.6f);
        AddRoofTrigger<DeactivateRooftTrigger>("DoorInside", 13.6f);
    }

    private static void AddRoofTrigger<T>(string name, float x) where T : RoofTrigger
    {
        var door = new GameObject(name);
        door.transform.position = new Vector3(x, 0, -2);
        var area = door.AddComponent<BoxCollider>();
        area.size = new Vector3(0.4f, 1, 1.5f);
        area.isTrigger = true;
        door.AddComponent<T>().Roof = Roofs;
    }
}
