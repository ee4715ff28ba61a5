/*
 * Holds flags and values shared between scenes in one lazily created instance. As a plain class
 * reached through a static field, it is not tied to any scene object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager
{
    private static GameManager instance;
    public bool complete_check1;
    public Vector2 old_pos;
    public bool check;
    public int Part_Val;
    public int Bunty_Val;
    public bool TopingActive;
    private GameManager()
    {

    }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
