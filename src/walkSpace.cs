using UnityEngine;

/// <summary>
/// Empty behaviour; nothing in these scripts uses it.
/// </summary>
public class walkSpace : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
