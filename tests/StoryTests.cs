/*
 * Checks the splash scene: firstScript widens the orthographic camera until a marker at x 40 fits
 * in the viewport, and the title opens between 2.5 s and 3.1 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StoryTests : World
{
    [Fact]
    public void J1_splash_fits_the_camera_and_opens_the_title_after_three_seconds()
    {
        GameObject marker = Obj("chkPoint");
        marker.transform.position = new Vector3(40, 0, 0);
        Make<firstScript>("first").chkPoint = marker;
        Host.Frame();
        Assert.True(camera.WorldToViewportPoint(marker.transform.position).x <= 1);
        Assert.True(camera.orthographicSize > 5);
        Host.Run(2.5f);
        Assert.Equal("testScene", SceneManager.GetActiveScene().name);
        Host.Run(0.6f);
        Assert.Equal("openScene", SceneManager.GetActiveScene().name);
    }
}
