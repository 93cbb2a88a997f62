// The start: does the host's part for the runner level. It builds the scenes as they load, taps
// the runner button on the start page, then plays for the seconds given (20 by default),
// pressing Jump now and then, and prints the score once a second and the end panel's tally.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        int seconds = args.Length > 0 ? int.Parse(args[0]) : 20;
        Host.Reset();
        LevelManager2 level = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "StartPage") Scenes.StartPage();
            if (scene.name == "RunnerMode") level = Scenes.RunnerMode();
        };
        SceneManager.LoadScene("StartPage");
        Host.Step();
        Host.Step();
        UnityEngine.Object.FindObjectOfType<Main>().runTime();
        Host.Step();

        var end = UnityEngine.Object.FindObjectOfType<LevelEnd2>();
        for (int frame = 1; frame <= seconds * 60; frame++)
        {
            if (frame % 5 == 0 && level.thePlayer.IsGrounded) Input.PressButton("Jump");
            Host.Step();
            if (frame % 60 == 0) Console.WriteLine(frame / 60 + "s " + level.scoreText.text);
            if (end.score.activeSelf && level.scoreCount <= 1)
            {
                Console.WriteLine("Run over: score " + end.nscoreText.text + ", top score " + end.HscoreText.text);
                return;
            }
        }
        Console.WriteLine("Time up: " + level.scoreText.text);
    }
}
