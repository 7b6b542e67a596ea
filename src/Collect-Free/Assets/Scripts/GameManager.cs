/*
 * Keeps the last-awakened instance and a static bullet count ReduceBullets lowers by one.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public static int bulletcount;

    void Awake ()
    {
        instance = this;
    }

    public void ReduceBullets ()
    {
        bulletcount--;
    }
}
