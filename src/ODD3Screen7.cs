using UnityEngine;
using DG.Tweening;

/// <summary>
/// Component for the ODD3Screen7 screen; it holds no logic.
/// </summary>
public class ODD3Screen7 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
