/*
 * Keeps the last-awakened instance so callers can play its gunshot AudioSource through
 * playgunshot.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController Static;
    public AudioSource gunshot;

    void Awake ()
    {
        Static = this;
    }

    public void playgunshot ()
    {
        gunshot.Play ();
    }
}
