/*
 * Gives every test a fresh scene and short builders for the objects it needs. The constructor
 * resets Host, and xUnit creates a new instance for each test, so every test starts from that
 * reset state. Managers builds the GameManager and MissionStatement with their UI. Briefing,
 * Progress and LevelComplete read back through those static instances, so they need Managers
 * called first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Singletons and the scene are static: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene()
    {
        Host.Reset();
    }

    protected static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        var made = new GameObject(name).AddComponent<T>();
        // SetParent(null) leaves the object at the scene root.
        made.transform.SetParent(parent);
        return made;
    }

    protected static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The tag is how tests mark a contact as Bullet, Loader or Pickable, and it defaults to
    /// Untagged.
    /// </summary>
    protected static BoxCollider Box(string name, string tag = "Untagged", Transform parent = null)
    {
        var box = Make<BoxCollider>(name, parent);
        box.tag = tag;
        return box;
    }

    protected static BoxCollider Trigger(BoxCollider box)
    {
        box.isTrigger = true;
        return box;
    }

    /// <summary>The GameManager and MissionStatement of every level, with the UI they show.</summary>
    protected static void Managers()
    {
        // The progress bar starts empty and the level-complete and briefing objects start hidden,
        // so tests can watch them change.
        var game = Make<GameManager>("GameManager");
        game.progressbar = Make<Image>("ProgressBar");
        game.progressbar.fillAmount = 0;
        game.levelcomplete = Hidden("LevelComplete");
        game.blacksreen = Make<Image>("BlackScreen").gameObject;
        var statement = Make<MissionStatement>("MissionStatement");
        statement.briefing = Hidden("Briefing");
        statement.briefingtext = Make<Text>("BriefingText");
    }

    protected static string Briefing => MissionStatement.instance.briefingtext.text;
    protected static float Progress => GameManager.instance.progressbar.fillAmount;
    protected static bool LevelComplete => GameManager.instance.levelcomplete.activeSelf;

    /// <summary>
    /// A distance under the tolerance counts as equal, and on failure the message shows both
    /// vectors.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) < tolerance, $"expected {expected}, was {actual}");
}
