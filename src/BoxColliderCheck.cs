using DG.Tweening;
using UnityEngine;

public class BoxColliderCheck : MonoBehaviour
{

    float miniDist = 1f;
    float maxDist = 3;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Removes whatever enters this trigger; one specific name also shrinks NailGerms1 to nothing
    /// over one second.
    /// </summary>
    private void OnTriggerEnter(Collider collision)
    {
        Destroy(collision.gameObject);

       if (collision.name == "NailR1 (7)")
       {
        GameObject.Find("NailGerms1").transform.DOScale(0, 1).SetEase(Ease.InBounce);
        }
        Debug.Log(collision.name);

    }
}
