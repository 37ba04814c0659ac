/*
 * Sets up the engine so that every scene load is served by Build, which makes that scene's objects
 * by name and fills their public fields. Start empties the world, installs Build and asks for
 * "Logo"; the frame it then runs swaps that scene in before any script's Start. Each later
 * LoadScene call reaches Build at the start of the next frame, after the old scene's objects are
 * marked destroyed. Add runs a script's Awake as soon as it is attached, so fields set here are in
 * place by Start but not during Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Builds each scene of the app in code from its scripts, with their public fields wired as the
/// Unity editor would. Art is left out; a sound clip is just its name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Shared by the code input and hint request scenes; these clips belong to no scene, so Reset
    /// and scene swaps never mark them destroyed.
    /// </summary>
    private static readonly AudioClip keyPressedClip = new AudioClip("key_pressed");
    private static readonly AudioClip wrongCodeClip = new AudioClip("wrong_code");
    private static readonly AudioClip rightCodeClip = new AudioClip("right_code");

    /// <summary>Starts the app afresh with "Logo".</summary>
    public static void Start()
    {
        PlayerLoop.Reset();
        // Must be set before the first frame, since LoadPending calls the builder unchecked and a
        // null delegate would throw.
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene("Logo");
        PlayerLoop.RunFrame();
    }

    /// <summary>
    /// Called by SceneManager.LoadPending with the requested name; an unknown name throws, so a
    /// mistyped LoadScene fails at the next frame instead of leaving an empty scene.
    /// </summary>
    private static void Build(string scene)
    {
        switch (scene)
        {
            case "Logo":
                Add<LogoManager>("LogoManager");
                break;
            case "Language Selection":
                Add<LocalizationManager>("LocalizationManager");
                Add<StartupManager>("StartupManager");
                Add<Text>("SpanishButton").text = "Español";
                Add<Text>("EnglishButton").text = "English";
                break;
            case "Main Menu":
                MainMenu();
                break;
            case "Code Input":
                CodeInput();
                break;
            case "Hint Request":
                HintRequest();
                break;
            case "AR Environment":
                AREnvironment();
                break;
            default:
                throw new ArgumentException("no scene named " + scene);
        }
    }

    private static void MainMenu()
    {
        MenuManager menu = Add<MenuManager>("MenuManager");
        menu.gameObject.AddComponent<AudioSource>().clip = new AudioClip("menu_button");
        menu.mainMenuPanel = new GameObject("MainMenuPanel");
        menu.infoPanel = new GameObject("InfoPanel");
        menu.cancelButton = new GameObject("CancelButton");
        Add<Text>("Title").gameObject.AddComponent<LocalizedText>().key = "main_menu_title";

        // Made outside the scene: FindObjectsOfType never returns it and its FloatingLetter gets
        // no Awake; only copies made by Instantiate join the scene and get one.
        GameObject letter = PlayerLoop.Prefab("FloatingLetter");
        letter.AddComponent<TextMesh>();
        letter.AddComponent<FloatingLetter>();
        Add<LetterSpawner>("LetterSpawner").floatingLetterPrefab = letter;
    }

    private static void CodeInput()
    {
        InputCodeManager code = Add<InputCodeManager>("InputCodeManager");
        code.gameObject.AddComponent<AudioSource>();
        code.keyPressedClip = keyPressedClip;
        code.wrongCodeClip = wrongCodeClip;
        code.rightCodeClip = rightCodeClip;
        code.enigma8Clip = new AudioClip("enigma_8");
        code.enigma8CorrectedClip = new AudioClip("enigma_8_corrected");
        code.enigma10Clip = new AudioClip("enigma_10");
        code.inputCodeNumberText = Add<Text>("CodeText");
        code.outputText = Add<Text>("OutputText");
        code.inputPanel = new GameObject("InputPanel");
        code.messagePanel = new GameObject("MessagePanel");
    }

    private static void HintRequest()
    {
        HintRequestManager hint = Add<HintRequestManager>("HintRequestManager");
        hint.gameObject.AddComponent<AudioSource>();
        hint.keyPressedClip = keyPressedClip;
        hint.wrongCodeClip = wrongCodeClip;
        hint.rightCodeClip = rightCodeClip;
        hint.hintPageNumberText = Add<Text>("PageText");
        hint.outputText = Add<Text>("OutputText");
        hint.inputPanel = new GameObject("InputPanel");
        hint.messagePanel = new GameObject("MessagePanel");
        hint.leftButton = new GameObject("LeftButton");
        hint.centerButton = new GameObject("CenterButton");
        hint.rightButton = new GameObject("RightButton");
    }

    private static void AREnvironment()
    {
        Add<ARManager>("ARManager");

        // The cylinder and the info panel wait hidden until a target is seen.
        GameObject cylinder = Hidden("Cylinder");
        cylinder.AddComponent<Animator>();
        GameObject infoPanel = Hidden("InfoPanel");
        // One target per enum value, named after that value, all sharing the one cylinder and info
        // panel.
        foreach (CylinderBehaviour.TargetType type in Enum.GetValues<CylinderBehaviour.TargetType>())
        {
            CylinderBehaviour target = Target<CylinderBehaviour>(type.ToString());
            target.myType = type;
            target.myCylinder = cylinder;
            target.infoPanel = infoPanel;
        }

        TextMesh sequence = Add<TextMesh>("Sequence");
        SequenceUpdater updater = sequence.gameObject.AddComponent<SequenceUpdater>();
        updater.myAudioSource = sequence.gameObject.AddComponent<AudioSource>();
        updater.myAudioSource.clip = new AudioClip("gramophone");
        Target<GramophoneStarter>("GramophoneTarget").mySequenceUpdater = updater;

        // The block puzzle, seen by the main camera from z = -10: blocks at z = 0, the moving guide
        // behind them, the goal to the right of the target block.
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // Centred at z = 1 with size 20 by 20 by 0.2, the guide spans x and y from -10 to 10 and z
        // from 0.9 to 1.1, just behind the blocks.
        BoxCollider guide = Add<BoxCollider>("MovingGuide");
        guide.transform.position = new Vector3(0, 0, 1);
        guide.size = new Vector3(20, 20, 0.2f);
        guide.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");

        BlockGameManager game = Add<BlockGameManager>("BlockGameManager");
        game.movementsCounter = Add<TextMesh>("MovementsCounter");
        game.movementsCounter.text = "13";
        game.blocks = new[] { Block("TargetBlock", 0, 0, guide.gameObject), Block("Block", 0, 2, guide.gameObject) };
        // Tagged after the array is built; only the block with this tag is expected to set off the
        // goal.
        game.blocks[0].gameObject.tag = "Target";
        Add<TouchSystem>("TouchSystem").myManager = game;

        PuzzleGoal goal = Add<PuzzleGoal>("PuzzleGoal");
        // Four units right of TargetBlock at the origin, on the same row, so a straight drag of 4
        // along x reaches it.
        goal.transform.position = new Vector3(4, 0, 0);
        goal.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
        goal.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        goal.gameObject.AddComponent<AudioSource>().clip = new AudioClip("goal");
        goal.successMessage = Hidden("SuccessMessage");
        goal.successMessage.AddComponent<TextMesh>().text = "Success!";
    }

    /// <summary>
    /// The handler is moved onto the block before parenting, and the parent setter keeps its world
    /// place: for a block at (0, 2, 0) the local offset ends at zero and it follows the block
    /// exactly. Without the move it would keep the world origin, 2 below the block.
    /// </summary>
    private static MoveableObject Block(string name, float x, float y, GameObject guide)
    {
        MoveableObject block = Add<MoveableObject>(name);
        block.transform.position = new Vector3(x, y, 0);
        block.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        block.gameObject.AddComponent<BoxCollider>();
        block.movingGuide = guide;
        block.blockHandler = new GameObject(name + "Handler");
        block.blockHandler.transform.position = block.transform.position;
        block.blockHandler.transform.parent = block.transform;
        return block;
    }

    // An image target with its event handler.
    private static T Target<T>(string name) where T : MonoBehaviour, new()
    {
        // TrackableBehaviour is attached before T, whose Awake runs on attach, so T can already
        // find it on its object in Awake.
        return Add<TrackableBehaviour>(name).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The object joins the scene when made, and a script's Awake runs inside AddComponent, before
    /// the caller sets any field.
    /// </summary>
    private static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Inactive objects' scripts get no Start or Update, and FindObjectsOfType skips them by
    /// default, until SetActive(true) is called.
    /// </summary>
    private static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }
}
