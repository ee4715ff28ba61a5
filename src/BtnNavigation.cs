using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BtnNavigation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reloads the current scene by name, resetting all its state.
    /// </summary>
    void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Returns to the scene named OOD3Screen2.
    /// </summary>
    void SelectionScreen()
    {
        SceneManager.LoadScene("OOD3Screen2");
    }
}
