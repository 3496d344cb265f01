/*
 * Checks that startup replaces the start panel with the main panel, both when a local config
 * server answers and when none is running; with no server, the engine loop must record no
 * exceptions.
 */
using UnityEngine;
using Xunit;

public class StartTests : Stage
{
    static void BuildScene()
    {
        new GameObject("GameManager", typeof(GameManager));
        new GameObject("ConfigManager", typeof(ConfigManager));
    }

    [Fact]
    public void StartOpensMainPanelOnceDataAndConfigReport()
    {
        using (LoopbackServer server = new LoopbackServer())
        {
            server.Start();
            BuildScene();
            Assert.True(IsOpen("PanelStart"));
            Assert.True(RunUntil(() => IsOpen("PanelMain")));
            // One more frame lets the start panel's closing take effect before it is checked.
            EngineLoop.Frame();
            Assert.False(IsOpen("PanelStart"));
            Assert.Contains(server.RequestLog, r => r.StartsWith("GET /config"));
        }
    }

    [Fact]
    public void StartOpensMainPanelWhenTheConfigServerIsDown()
    {
        BuildScene();
        Assert.True(RunUntil(() => IsOpen("PanelMain")));
        EngineLoop.Frame();
        Assert.False(IsOpen("PanelStart"));
        Assert.Empty(EngineLoop.exceptions);
    }
}
