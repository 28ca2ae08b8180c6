/*
 * Starts the game the way the host program does, so tests run against a real scene and save
 * directory. Start points the persistent-data environment variable at a fresh temp folder, and
 * Restart resets the player loop, adds a Game component to a new root object and runs frames until
 * the game waits for a click. NewLife builds on Start by pressing the main screen's begin and the
 * new-life screen's button. The other helpers read UI text or click a box or list cell, and run
 * frames after each click so the tests see settled state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 测试用: 像宿主程序一样创建场景根节点并跑帧
/// </summary>
public static class TestGame
{
    // 新的存档目录, 新的场景, 跑到加载完成
    public static Game Start()
    {
        // The "N" format gives 32 hex digits with no hyphens, so each Start gets an unused folder
        // name.
        string path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        // Restart leaves this variable alone, so a restarted game reads the saves written before
        // it.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", path);
        return Restart();
    }

    // 同一个存档目录, 重新启动游戏
    public static Game Restart()
    {
        PlayerLoop.Reset();
        GameObject root = new GameObject("Game");
        Game game = root.AddComponent<Game>();
        Run();
        return game;
    }

    // 启动后开始一段新的人生
    public static Game NewLife()
    {
        Game game = Start();
        Find<MainUI>().Begin();
        Run();
        game.NewLifeUI.BtnClick(1);
        Run();
        return game;
    }

    // 跑帧直到游戏等待点击, 和宿主程序一样
    public static void Run()
    {
        Program.Run();
    }

    // 场景里的组件 (激活的优先)
    public static T Find<T>() where T : UnityEngine.Object
    {
        // Indexing [0] throws when no object of type T exists.
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    // 界面下某个子物体的文字
    public static string TextAt(Component screen, string path)
    {
        // Transform.Find returns null for a missing path, so a wrong path fails here with a null
        // reference.
        return screen.transform.Find(path).GetComponent<Text>().text;
    }

    // 弹框的内容
    public static string BoxText(Game game)
    {
        return TextAt(game.PopBox, "destext");
    }

    // 提示条的文字
    public static string LogText(Game game)
    {
        return TextAt(game.LogTextUI, "des");
    }

    public static bool Shown(Component screen)
    {
        // activeSelf ignores the parents' state, so a screen under an inactive parent still counts
        // as shown.
        return screen.gameObject.activeSelf;
    }

    // 点弹框的按钮
    public static void Box(Game game, int btn)
    {
        game.PopBox.BtnClickEvent(btn);
        Run();
    }

    // 点列表单元格的按钮, 像宿主的 "界面/list/Content/0.ClickEvent type"
    public static void Tap(Component screen, string cellpath, int type)
    {
        screen.transform.Find(cellpath).GetComponent<ScroViewCell>().ClickEvent(type);
        Run();
    }
}
