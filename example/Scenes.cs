/*
 * Builds the game's two scenes in code. Register maps each scene name to a method that Engine.Load
 * runs when that scene is loaded. TrrekRun creates the scene's objects, tags and names them where
 * the scripts look them up, and wires the fields between their components. Objects made by Prefab
 * are taken back out of Engine.objects, so they get no frame calls and are not found, while their
 * Instantiate copies join the scene. Everything here is made while Engine.building is set, so no
 * Awake runs until the builder returns, and then only on shown objects; each Awake therefore sees
 * all fields already set.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes "Logo" and "TrrekRun", built in code in place of the editor's scene files: the
/// objects the scripts find by tag or name, and the fields the Inspector would set.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every tag that ends a run (Dizo.OnTriggerEnter); the car prefabs take the first 17.
    /// </summary>
    public static readonly string[] carTags = { "Enemy", "Enemy2", "EnemyDolmus", "OrangeEnemyCar", "IettEnemy", "PoliceBarrier", "Barrier", "PoliceEnemy", "BlueEnemyCar", "EgoEnemyCar", "RedEnemyCar", "TrushEnemy", "TruckEnemy", "WhiteEnemyCar", "CementEnemy", "Doblos", "TaxiCar", "SahinCar" };

    public static void Register()
    {
        // The Logo scene is a single object with LogoScript.
        SceneManager.builders["Logo"] = () => new GameObject("Logo").AddComponent<LogoScript>();
        SceneManager.builders["TrrekRun"] = TrrekRun;
    }

    /// <summary>
    /// An asset: an object outside the scene that Instantiate copies.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        // The constructor has just added the object to the scene. Removing it keeps the asset out
        // of the frame loop, out of Find and out of the tag searches.
        var g = new GameObject(name) { tag = tag };
        Engine.objects.Remove(g);
        return g;
    }

    static GameObject Car(string tag)
    {
        // Named car so that Game.State counts its copies. Barrier and TrushEnemy cars get
        // EnemyController. The rest get quickEnemyController, whose cars field is an AudioSource
        // on the same object; Instantiate points that field at the copy's own AudioSource.
        var car = Prefab("car", tag);
        car.AddComponent<BoxCollider>();
        if (tag.Contains("Barrier") || tag == "TrushEnemy")
        {
            car.AddComponent<EnemyController>();
        }
        else
        {
            car.AddComponent<quickEnemyController>().cars = car.AddComponent<AudioSource>();
        }
        return car;
    }

    static GameObject Pickup(string tag)
    {
        var pickup = Prefab("pickup", tag);
        pickup.AddComponent<BoxCollider>();
        pickup.AddComponent<EnemyController>();
        return pickup;
    }

    /// <summary>
    /// A trigger behind the player: what passes below it meets it (see Game.Frames).
    /// </summary>
    static GameObject Destroyer(string name)
    {
        var destroyer = new GameObject(name);
        // At y -30 the destroyer sits behind the player; Game.Frames sends it OnTriggerEnter for
        // each box collider below that height.
        destroyer.transform.position = new Vector3(0f, -30f, 0f);
        return destroyer;
    }

    static void TrrekRun()
    {
        // Tagged MainCamera so that Camera.main finds it.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<ScreenRes>();
        var cameraAnm = camera.AddComponent<CameraAnm>();
        cameraAnm.CameraAn = camera.AddComponent<Animator>();
        cameraAnm.police = new GameObject("police");
        cameraAnm.PoliceAnim = cameraAnm.police.AddComponent<Animator>();

        var ui = new GameObject("ui") { tag = "ui" }.AddComponent<uiManager>();
        // Starting speed; uiManager.Update adds one per second of play.
        ui.sp = 20f;
        ui.cnm = cameraAnm;
        ui.scoreText = new GameObject("score").AddComponent<Text>();
        ui.moneyText = new GameObject("money").AddComponent<Text>();
        ui.menu = new GameObject("menu");
        ui.gameOverPanel = new GameObject("gameOverPanel");
        // Because the panel is hidden at load, its admobreklam1 gets no Awake until uiManager
        // shows the panel at game over.
        ui.gameOverPanel.SetActive(false);
        ui.crashAnim = ui.gameOverPanel.AddComponent<Animator>();
        ui.gameOverPanel.AddComponent<admobreklam1>().ui = ui;

        var am = new GameObject("audioManager").AddComponent<audioManager>();
        am.cnm = cameraAnm;
        // Every public AudioSource field gets its own object named after the field, so a played
        // sound prints as that field's name.
        foreach (var f in typeof(audioManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
        {
            f.SetValue(am, new GameObject(f.Name).AddComponent<AudioSource>());
        }
        var ar = new GameObject("admobreklam").AddComponent<admobreklam>();
        // An empty object; it exists only as the holder that Game.Click checks before the start
        // button works.
        new GameObject("StartGame");
        new GameObject("GooglePlayServices").AddComponent<GooglePlayServices>();
        new GameObject("ShowLeaderBoard").AddComponent<ShowLeaderBoard>();

        var cm = new GameObject("CharacterManager").AddComponent<CharacterManager>();
        cm.cnm = cameraAnm;
        cm.ui = ui;
        cm.am = am;
        // DeclaredOnly keeps out the inherited gameObject field, which would otherwise be replaced
        // by a new object. The cnm, ui and am fields set above have other types, so they keep
        // their values. Each GameObject or Text field gets a new object named after the field.
        foreach (var f in typeof(CharacterManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(GameObject))
            {
                f.SetValue(cm, new GameObject(f.Name));
            }
            else if (f.FieldType == typeof(Text))
            {
                f.SetValue(cm, new GameObject(f.Name).AddComponent<Text>());
            }
        }
        // dizo, artizDizo and keko were filled by the loop above. All three are hidden and tagged
        // Dizo, so Game.Player finds whichever one is shown, and their scripts wake only when that
        // happens.
        foreach (var character in new[] { cm.dizo, cm.artizDizo, cm.keko })
        {
            character.tag = "Dizo";
            character.SetActive(false);
            character.AddComponent<Rigidbody>();
            var dizo = character.AddComponent<Dizo>();
            dizo.cmranm = cameraAnm;
            dizo.ui = ui;
            dizo.am2 = am;
            dizo.ar = ar;
            dizo.maxTime = 0.5f;
            dizo.minSwipeDist = 50f;
            dizo.anim = character.AddComponent<Animator>();
            dizo.capsl = character.AddComponent<CapsuleCollider>();
            dizo.capsl.height = 8f;
            // With height 8 and center y 4, the capsule spans y 0 to 8 above the character's
            // position.
            dizo.capsl.center = new Vector3(0f, 4f, 0f);
            character.AddComponent<RunningAnimation>();
        }

        // carTags holds 18 tags, so SahinCar gets no prefab. The opening spawner gets the first
        // 14, through WhiteEnemyCar.
        var cars = carTags.Take(17).Select(Car).ToArray();
        var enemySpawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        // The spawners sit ahead of the player at y 120; the opening one sits at 60.
        enemySpawner.transform.position = new Vector3(0f, 120f, 0f);
        enemySpawner.cars = cars;
        enemySpawner.canm = cameraAnm;
        enemySpawner.ui = ui;
        var startSpawn = new GameObject("StartEnemySpawn").AddComponent<StartEnemySpawn>();
        startSpawn.transform.position = new Vector3(0f, 60f, 0f);
        startSpawn.cars = cars.Take(14).ToArray();

        var buildings = new GameObject("buildingSpawner").AddComponent<buildingSpawner>();
        buildings.transform.position = new Vector3(20f, 120f, 0f);
        buildings.canm = cameraAnm;
        buildings.enmsp = enemySpawner;
        buildings.Building = new GameObject[21];
        for (int i = 0; i < 21; i++)
        {
            buildings.Building[i] = Prefab("building");
            buildings.Building[i].AddComponent<DeleteEmptyGO>();
            // Even indexes (11 of the 21) move with BuildingsMove; odd ones (10) move with
            // BuildingsMoveLeft.
            if (i % 2 == 0)
            {
                buildings.Building[i].AddComponent<BuildingsMove>();
            }
            else
            {
                buildings.Building[i].AddComponent<BuildingsMoveLeft>();
            }
        }

        // Decoration 0 is the pickup point (SkillOrMoney); the others are lamps and street pieces
        // that passing traffic clears.
        var decorations = new GameObject("DecorateSpawner").AddComponent<DecorateSpawner>();
        decorations.transform.position = new Vector3(10f, 120f, 0f);
        decorations.canm = cameraAnm;
        decorations.enmsp = enemySpawner;
        decorations.Decorate = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var decoration = decorations.Decorate[i] = Prefab("decoration");
            decoration.AddComponent<EnemyController>();
            decoration.AddComponent<DeleteEmptyGO>();
            // Index 0 holds the pickups tagged Skills and 50kr. Of the rest, 2, 4, 6 and 8 get
            // TouchEnemyLambvs, and 1, 3, 5, 7 and 9 get TouchStreet.
            if (i == 0)
            {
                decoration.AddComponent<SkillOrMoney>().SkilOrMoney = new[] { Pickup("Skills"), Pickup("50kr") };
            }
            else if (i % 2 == 0)
            {
                decoration.AddComponent<TouchEnemyLambvs>();
            }
            else
            {
                decoration.AddComponent<TouchStreet>();
            }
        }

        // Tagged ground so that Game.Frames sends it as the player's collision while grounded.
        var track = new GameObject("track") { tag = "ground" };
        track.AddComponent<Renderer>();
        var trackMove = track.AddComponent<TrackMove>();
        trackMove.cman = cameraAnm;
        trackMove.ui = ui;
        var sidewalk = new GameObject("sidewalk");
        sidewalk.AddComponent<Renderer>();
        sidewalk.AddComponent<sidewalkMove>().cman = cameraAnm;
        new GameObject("wall").AddComponent<WallMove>();
        var fiat = new GameObject("fiatCrash");
        fiat.AddComponent<Animator>();
        fiat.AddComponent<DızoFCrash>();
        // These names match Game.destroyers, which finds the destroyers by name.
        Destroyer("EnemyDestroyer").AddComponent<EnemyDestroyer>();
        Destroyer("EnemyDestroyer2").AddComponent<EnemyDestroyer2>();
        Destroyer("DestroyerStreet").AddComponent<DestroyerStreet>();
    }
}

/// <summary>
/// Stands in for the characters' animator controller: AnimPar 1 plays the running state.
/// </summary>
public class RunningAnimation : MonoBehaviour
{
    /// <summary>
    /// Runs after every Update of the frame, so an AnimPar set there shows in the same frame. At
    /// any other value, the last played state stays.
    /// </summary>
    void LateUpdate()
    {
        var anim = GetComponent<Animator>();
        if (anim.GetInteger("AnimPar") == 1)
        {
            anim.Play("running_anim");
        }
    }
}
