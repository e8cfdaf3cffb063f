using System;
using System.IO;
using Connection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with empty saved preferences in a file of its own, no connection and no camera.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly StringWriter errors = new StringWriter();
    private readonly TextWriter standardError = Console.Error;

    protected SceneTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "playerprefs-tests.txt");
        PlayerPrefs.DeleteAll();
        Console.SetError(errors);
    }

    /// <summary>What Debug.LogError wrote since the test began.</summary>
    protected string Errors
    {
        get { return errors.ToString(); }
    }

    public void Dispose()
    {
        Console.SetError(standardError);
        if (ConnectionManager.Instance)
        {
            UnityEngine.Object.Destroy(ConnectionManager.Instance.ConnectionRoot);
        }

        while (Camera.main)
        {
            UnityEngine.Object.Destroy(Camera.main.gameObject);
        }
    }
}
