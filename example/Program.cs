// The start. It does the Unity player's part and no more: loads the start scene, creates its
// GameLoop object and runs frames of 1/60 s until Application.Quit or the frame count (first
// argument, 60 by default). Debug.Log prints the game's log. Without Steam the game stops at its
// Steam check, as it does on a machine with no Steam client.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 60;
        SceneManager.LoadScene("Start");
        // The start scene keeps these objects for the whole game.
        foreach (string kept in new[] { "BGM", "Audio", "LoadCanvas", "SetCanvas" })
        {
            Object.DontDestroyOnLoad(GameObject.Find(kept));
        }
        new GameObject("GameLoop").AddComponent<GameLoop>();
        for (int i = 0; i < frames && !StandIn.QuitRequested; i++)
        {
            StandIn.Step(1f / 60f);
        }
    }
}
