using ConnectionLayer.ConnectionLocal;
using Gameplay.Scripts.Bubbles;
using UnityEngine;

/// <summary>
/// Builds in code the objects a scene would hold, as the engine's editor would: fields are set on an
/// inactive object, then it is activated.
/// </summary>
public static class Scene
{
    /// <summary>The connection root: LocalConnection and Advertisements on it, the loader and FPS root under it.</summary>
    public static LocalConnection Connection()
    {
        var root = new GameObject("Connection");
        root.SetActive(false);
        var loader = Child("Loader", root);
        var connection = root.AddComponent<LocalConnection>();
        root.AddComponent<Advertisements>();
        connection.ConnectionRoot = root;
        connection.LoaderObject = loader;
        connection.LoaderMeshRenderer = loader.AddComponent<MeshRenderer>();
        connection.FpsIndicatorRoot = Child("FPS", root);
        root.SetActive(true);
        return connection;
    }

    /// <summary>An inactive object with the component, as a prefab asset.</summary>
    public static T Prefab<T>(string name) where T : Component, new()
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab.AddComponent<T>();
    }

    /// <summary>A character with a profiler of Crit, Block and Dodge bubbles and two slots.</summary>
    public static CharacterBabblesController Character()
    {
        var character = new GameObject("Character");
        character.SetActive(false);
        var profiler = character.AddComponent<CharacterBabblesProfiler>();
        profiler.Crit = Prefab<Babble>("Crit");
        profiler.Block = Prefab<Babble>("Block");
        profiler.Dodge = Prefab<Babble>("Dodge");
        var slots = Child("BabbleSlots", character);
        Child("Slot1", slots).AddComponent<BabbleSlot>();
        Child("Slot2", slots).AddComponent<BabbleSlot>().transform.localPosition = new Vector3(1, 2, 0);
        var controller = character.AddComponent<CharacterBabblesController>();
        controller.Profiler = profiler;
        controller.BabbleSlotsParent = slots;
        character.SetActive(true);
        return controller;
    }

    /// <summary>The main camera with its animation and the click toggle.</summary>
    public static CT01_StopCAM Camera()
    {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        var toggle = camera.AddComponent<CT01_StopCAM>();
        toggle.camAnim = camera.AddComponent<Animation>();
        return toggle;
    }

    public static ConnectionDownloadingIndicator DownloadingIndicator()
    {
        var indicator = new GameObject("DownloadingIndicator");
        var component = indicator.AddComponent<ConnectionDownloadingIndicator>();
        component.ProgressBar = indicator.AddComponent<UIProgressBar>();
        component.DownloadingHint = indicator.AddComponent<UILabel>();
        return component;
    }

    public static AudioManager Audio()
    {
        var audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        return audio.AddComponent<AudioManager>();
    }

    public static void RunFrames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            EngineLoop.RunFrame();
        }
    }

    private static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
