using UnityEngine;
using UnityEngine.SceneManagement;

public class ODD3Screen1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void PlayBtn()
    {
        SceneManager.LoadScene("OOD3Screen2");
    }
}
