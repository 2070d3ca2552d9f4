using UnityEngine;
using Xunit;

// The engine's scene, clock and preferences are global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at normal speed, with nothing saved.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Application.LoadLevel("");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }
}
