/*
 * Saves checkpoints to PlayerPrefs and, at start, moves this object to the saved one. A missing
 * key reads as 0, so only a nonzero stored X causes the move.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    private float checkPointX, checkPointY;

    private void Start()
    {
        //el checkpoint
        if (PlayerPrefs.GetFloat("checkPointX") != 0)
        {
            transform.position = new Vector2(PlayerPrefs.GetFloat("checkPointX"), PlayerPrefs.GetFloat("checkPointY"));

        }
    }

    public void DetectarCheckPoint(float x, float y)
    {
        PlayerPrefs.SetFloat("checkPointX", x);
        PlayerPrefs.SetFloat("checkPointY", y);
    }
}
