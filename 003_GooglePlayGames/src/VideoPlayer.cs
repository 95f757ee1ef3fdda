/*
 * On start, launches a coroutine that waits for the end of the frame and then plays the bundled
 * logo video full screen without controls. Start then requests the BootScene load right away.
 */
using UnityEngine;
using System.Collections;

public class VideoPlayer : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        StartCoroutine(PlayVideo());
        LoadBootScene();
    }

    IEnumerator PlayVideo()
	{
        yield return new WaitForEndOfFrame();
        string path = "Video/Logo_Full_HD_sound.mp4";
        Handheld.PlayFullScreenMovie(path, new Color(0, 0, 0, 1),
                                     FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
	}

    private void LoadBootScene()
    {
        Application.LoadLevel("BootScene");
    }
}
