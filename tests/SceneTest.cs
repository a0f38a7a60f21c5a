using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own saved data and console; the scene loads on first use, as the start does.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter m_console = Console.Out;
    private GameScene m_scene;
    protected StringWriter Output = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "idlefishing-tests", Guid.NewGuid().ToString());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Console.SetOut(Output);
    }

    protected GameScene Scene
    {
        get { return m_scene ?? (m_scene = GameScene.Load()); }
    }

    /// <summary>
    /// Quits and starts the program again on the same saved data.
    /// </summary>
    protected GameScene Restart()
    {
        Engine.Reset();
        Output = new StringWriter();
        Console.SetOut(Output);
        return m_scene = GameScene.Load();
    }

    protected void Frame()
    {
        Engine.Step(GameScene.FRAME);
    }

    public void Dispose()
    {
        Console.SetOut(m_console);
        Engine.Reset();
        if (Directory.Exists(Application.persistentDataPath))
        {
            Directory.Delete(Application.persistentDataPath, true);
        }
    }
}
